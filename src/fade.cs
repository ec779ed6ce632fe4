/*
 * Shrinks its own object by 15 units per second on each axis while ParticleCollider's shared flag
 * is set, and destroys it once the x scale falls below 2. For example, a scale of 5 at 60 fps
 * loses 0.25 per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fade : MonoBehaviour
{
    public float reset;

    void Start()
    {

        reset = 200;
    }
    void Update()
    {
        ShowerWork();
    }

    IEnumerator WaithforSoap(float time)
    {
        yield return new WaitForSeconds(2);
        Destroy(GameObject.FindWithTag("sope-sphere"));
        ParticleCollider._ParticleCollider = false;
    }

    public void ShowerWork()
    {
        if (ParticleCollider._ParticleCollider)
        {
            transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * 15;
            if (transform.localScale.x < 2)
            {
                Destroy(gameObject);
            }
        }
    }
}
