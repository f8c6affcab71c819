/*
 * Switches back from the hand view when a frog-tagged collider enters: hides froghands, makes
 * camera1 active over camera2, shows the frog, hides the girl, moves the player to tppoint and
 * stops the music that diatrig4 starts.
 */
using UnityEngine;

public class diatrig2 : MonoBehaviour
{
    public GameObject frog;
    public GameObject froghands;
    public GameObject playur;
    public Transform player;
    public Transform tppoint;
    public GameObject girl;
    public GameObject camera2;
    public GameObject camera1;
    public AudioSource minceraftmusic;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("frog"))

        {
            froghands.gameObject.SetActive(false);
            camera1.SetActive(true);
            camera2.SetActive(false);
            frog.gameObject.SetActive(true);
            girl.gameObject.SetActive(false);
            playur.SetActive(false);
            player.position = tppoint.position;
            playur.SetActive(true);
            minceraftmusic.Stop();
        }

    }

}
