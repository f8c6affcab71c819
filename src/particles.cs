/*
 * Plays the funny particle system on collisions faster than 6 units per second.
 */
using UnityEngine;

public class particles : MonoBehaviour
{
    public ParticleSystem funny;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > 6f)
        {
            funny.Play();
        }
    }
}
