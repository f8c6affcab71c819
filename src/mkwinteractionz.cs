/*
 * When a frog-tagged collider enters this trigger, plays one of three sounds at random and shows
 * mkw, which is hidden again on exit.
 */
using UnityEngine;

public class mkwinteractionz : MonoBehaviour
{
    public AudioSource woof1;
    public AudioSource woof2;
    public AudioSource woof3;
    public GameObject mkw;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("frog"))
        {
            // Integer Range excludes 3, so exactly one of the three sounds plays, each with
            // one-in-three odds.
            int randomNumber = Random.Range(0, 3);
            if (randomNumber == 0)
            {
                woof1.Play();
            }
            if (randomNumber == 1)
            {
                woof2.Play();
            }
            if (randomNumber == 2)
            {
                woof3.Play();
            }
            mkw.SetActive(true);
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("frog"))
        {

            mkw.SetActive(false);
        }
    }
}
