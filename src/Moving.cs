/*
 * Pushes this object's Rigidbody with a small downward force once on wake, then one second later
 * applies an equal upward force.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Moving : MonoBehaviour {

    GameObject _tmpObject;
    void Awake()
    {
        this.StartCoroutine(WaithAndMove(1));

    }
    IEnumerator WaithAndMove(float Time)
    {

        gameObject.GetComponent<Rigidbody>().AddForce(0, -1, 0);
        yield return new WaitForSeconds(Time);
        gameObject.GetComponent<Rigidbody>().AddForce(0, 1, 0);

    }
}
