/*
 * Holds a nested component that prints "bla" on each particle collision.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public class ParticleCollision : MonoBehaviour
    {
        private void OnParticleCollision(GameObject other)
        {
            print("bla");
        }


    }
}
