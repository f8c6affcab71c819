using UnityEngine;
using UnityEngine.SceneManagement;

public class playthegame : MonoBehaviour
{
    public GameObject startmusic;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Loads the scene after the active one in build order. LoadScene finishes later, so
            // the next line still runs.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            startmusic.SetActive(false);
        }
    }
}
