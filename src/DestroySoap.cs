/*
 * Disables the BoxCollider of any entering collider tagged "sope-sphere".
 */
using UnityEngine;

public class DestroySoap : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "sope-sphere")
        {
            col.GetComponent<BoxCollider>().enabled = false;

        }
    }

}
