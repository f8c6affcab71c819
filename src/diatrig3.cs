/*
 * When a frog-tagged collider enters this trigger, hides both frog and girl and moves the player
 * to tppoint, with playur inactive during the move.
 */
using UnityEngine;

public class diatrig3 : MonoBehaviour
{
    public GameObject frog;
    public GameObject playur;
    public Transform player;
    public Transform tppoint;
    public GameObject girl;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("frog"))

        {
            frog.gameObject.SetActive(false);
            girl.gameObject.SetActive(false);
            playur.SetActive(false);
            player.position = tppoint.position;
            playur.SetActive(true);
        }

    }

}
