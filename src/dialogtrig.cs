/*
 * When a frog-tagged collider enters this trigger, hides the frog object, shows the girl and moves
 * the player to tppoint; leaving the trigger shows the frog again.
 */
using UnityEngine;

public class dialogtrig : MonoBehaviour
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
            girl.gameObject.SetActive(true);
            // Turning playur off during the move keeps an attached CharacterController, if any,
            // from undoing it.
            playur.SetActive(false);
            player.position = tppoint.position;
            playur.SetActive(true);
        }

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("frog"))
        { 
            frog.gameObject.SetActive(true);
        }
    }
}
