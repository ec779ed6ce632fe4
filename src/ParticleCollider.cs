/*
 * Holds a static flag shared with ShowerController and fade: it is set while a collider tagged
 * sope-sphere is inside this trigger and cleared when one leaves.
 */
using UnityEngine;

public class ParticleCollider : MonoBehaviour
{
    public static bool _ParticleCollider;

	void OnTriggerEnter(Collider other)
    {
        if (other.tag == "sope-sphere")
        {
            print("idiot0");
            _ParticleCollider = true;
        }

    }
    void OnTriggerExit(Collider other)
    {

        if (other.tag == "sope-sphere")
        {
            
            _ParticleCollider = false;
        }
    }
}
