using UnityEngine;

public class Collectible : MonoBehaviour
{
    public int value;
    public GameObject YOUWIN;
    public AudioSource eatSound;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("frog"))

        {
            eatSound.Play();

            // Destroy takes effect at the end of the frame, so the count update and win check
            // below still run.
            Destroy(gameObject);
            collectiblecount.Instance.increaseCount(value);
            // Only an exact total of 15 shows YOUWIN; a value that jumps past 15 never does.
            if (collectiblecount.count == 15)
            {
                YOUWIN.SetActive(true);
            }
        }
    }
}
