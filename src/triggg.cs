/*
 * Moves the player to tppoint when a frog-tagged collider enters this trigger.
 */
using UnityEngine;

public class triggg : MonoBehaviour
{
    public GameObject playur;
    public Transform player;
    public Transform tppoint;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("frog"))

        {
            // Turning playur off during the move keeps an attached CharacterController, if any,
            // from undoing it.
            playur.SetActive(false);
            player.position = tppoint.position;
            playur.SetActive(true);
        }

    }
}
