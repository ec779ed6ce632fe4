/*
 * Serializable pair of a container object and its count label.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FoodContainer
{
    public GameObject container;
    public Text count;


}
