/*
 * Counterpart of diatrig2 for a frog-tagged collider entering: shows froghands, switches to
 * camera2, hides frog and girl, moves the player to tppoint and starts the music.
 */
using UnityEngine;

public class diatrig4 : MonoBehaviour
{
    public GameObject frog;
    public GameObject playur;
    public Transform player;
    public Transform tppoint;
    public GameObject girl;
    public GameObject camera2;
    public GameObject camera1;
    public GameObject froghands;
    public AudioSource minecraftmusic;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("frog"))

        {
            froghands.gameObject.SetActive(true);
            camera2.SetActive(true);
            camera1.SetActive(false);
            frog.gameObject.SetActive(false);
            girl.gameObject.SetActive(false);
            playur.SetActive(false);
            player.position = tppoint.position;
            playur.SetActive(true);
            // Play restarts the clip from the beginning if it is already playing.
            minecraftmusic.Play();
        }

    }

}
