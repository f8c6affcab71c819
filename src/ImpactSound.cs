/*
 * Plays a collision sound whose volume steps up with impact speed.
 */
using UnityEngine;

public class ImpactSound : MonoBehaviour
{
    public AudioSource audioPlayer;

    void OnCollisionEnter(Collision collision)
    {
        // Checks run in ascending order so the last exceeded threshold sets the volume; e.g. a
        // speed of 22 gives 0.8, and 8 or below plays nothing.
        if (collision.relativeVelocity.magnitude > 8f)
        {
            audioPlayer.Play();
            audioPlayer.volume = 0.2f;
        }
        if (collision.relativeVelocity.magnitude > 15)
        {
            audioPlayer.volume = 0.5f;
        }
        if (collision.relativeVelocity.magnitude > 20)
        {
            audioPlayer.volume = 0.8f;
        }
        if (collision.relativeVelocity.magnitude > 30)
        {
            audioPlayer.volume = 1f;
        }
    }

}
