using UnityEngine;

public class jumpsound : MonoBehaviour
{
    public AudioSource jumpSound;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Plays on every space press, even in mid-air. FPSController's own jump sound needs the
        // player to be grounded.
        if (Input.GetKeyDown("space"))
        {
            jumpSound.Play();
        }
    }
}
