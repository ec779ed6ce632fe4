/*
 * Handles the object a player presses after soaping. A press counts the sope-sphere objects in the
 * scene. Contacts with Unistivac-tagged objects destroy them, raise wc by 2 and hide this object's
 * mesh, while contacts with sapun-tagged objects count toward Soap.KOlkoBalonceta. On release
 * Proveri plays a shake, then 0.6 s later hides and disables every sphere, re-enables the pet
 * colliders and sets the static Udarac flag from the accumulated count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnistyTrigger : MonoBehaviour {
    /// <summary>
    /// Becomes true 0.01 s after a sapun contact; from then on sapun contacts no longer increment
    /// KOlkoBalonceta.
    /// </summary>
    bool OnObject;

    /// <summary>
    /// Static result of the last release: true when more than 5 spheres were counted across the
    /// presses.
    /// </summary>
    public static bool Udarac;
    public Animator Soap1;
    public GameObject Soap11;

    int sphereCount;
    private void OnMouseDown()
    {
        GameObject[] Sapunica = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in Sapunica)
        {
            // The count grows with every sphere on each press and only resets in Proveri, so it
            // spans all presses since the last release.
            sphereCount++;
            Debug.Log(sphereCount + " BROJIIIII");
        }
    }
    GameObject[] Sapunica1;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Unistivac")
        {


            Destroy(col.gameObject);
            Managers.Player.wc.IncWCValue(2.0f);
            // The mesh is hidden 0.2 s later, not at once.
            StartCoroutine("Destroy");

        }
        if (col.gameObject.tag == "sapun")
        {
            if (!OnObject)
            {
                Soap.KOlkoBalonceta++;
            }
            StartCoroutine("Brojac");
        }
    }
    public void OnMouseUp()
    {

        StartCoroutine("Proveri");

    }
    IEnumerator Proveri()
    {
        // The guard only affects the shake effects; the hiding and collider reset below run even
        // with the level-up canvas open.
        if (!Managers.Level.levelUpCanvas.activeInHierarchy)
        {
            Managers.Room.Kapljicee();
            Managers.Player.anim.Play("Shakesoap");
            Soap1.Play("smanji");
        }


        yield return new WaitForSeconds(0.6f);
        DestroyNaUdarac();
        Managers.Room.playCollider.SetActive(true);
        Managers.Room.eatCollider.SetActive(true);
        Managers.Room.headCollider.SetActive(true);
        Managers.Room.footCollider.SetActive(true);
        Managers.Room.RepCollider.SetActive(true);
        Managers.Room.handColliderRight.SetActive(true);
        // Two presses with 3 spheres each give 6 > 5, which sets Udarac; either way the count
        // returns to 0.
        if (sphereCount > 5)
        {

            Udarac = true;
            sphereCount = 0;

        }
        else
        {

            sphereCount = 0;
            Udarac = false;
        }
    }

    IEnumerator Destroy()
    {

        yield return new WaitForSeconds(0.2F);
        GetComponent<MeshRenderer>().enabled = false;
    }

    IEnumerator Brojac()
    {
        yield return new WaitForSeconds(0.01F);
        OnObject = true;
    }
    public void DestroyNaUdarac()
    {
        // Resets the shared contact count and hides every sphere with its collider, which lets
        // ShowerController's next check see no visible spheres.
        Soap.KOlkoBalonceta = 0;
        Sapunica1 = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in Sapunica1)
        {
            obj.GetComponent<MeshRenderer>().enabled = false;
            obj.GetComponent<BoxCollider>().enabled = false;
            // Soap11 is deactivated inside the loop, so only when at least one sphere exists.
            Soap11.SetActive(false);
        }

    }
}
