/*
 * Shows the heart particle object when a frog-tagged collider enters this trigger and hides it
 * when one leaves.
 */
using UnityEngine;

public class hearttrig : MonoBehaviour
{
    public GameObject heartparticles;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("frog"))

        {
            heartparticles.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("frog"))

        {
            heartparticles.SetActive(false);
        }
    }
}
