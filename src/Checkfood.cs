/*
 * Each frame, hides slikaplus while any of the three slika objects has its MeshRenderer enabled,
 * and shows it when none do.
 */
using UnityEngine;

public class Checkfood : MonoBehaviour
{
    public GameObject slikaplus;
    public GameObject slika1;
    public GameObject slika2;
    public GameObject slika3;

    public void Update()
    {
        if (slika1.GetComponent<MeshRenderer>().enabled || slika2.GetComponent<MeshRenderer>().enabled || slika3.GetComponent<MeshRenderer>().enabled)
        {
            slikaplus.SetActive(false);
        }
        else
        {
            slikaplus.SetActive(true);
        }
    }

}
