/*
 * Starts a count-up clock once collectiblecount.count reaches 15 and shows it as minutes and
 * seconds. At 120 seconds it disables this object's FPSController and swaps player, cameras and
 * overlays to the dead-frog state.
 */
using UnityEngine;
using TMPro;

public class timer1 : MonoBehaviour
{
    public float timeremaining;
    public bool timeisrunning;
    public TMP_Text timeText;
    public GameObject youwin;
    public GameObject playerfrog;
    public GameObject dedfrog;
    public GameObject dafrogdieded;
    public GameObject cam1;
    public GameObject cam2;
    public GameObject froghands;
    public GameObject walking;




    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (timeisrunning == true && timeremaining >= 0)
        {
            // timeremaining grows here, so the 120 check below fires two minutes after timing
            // starts from 0.
            timeremaining += Time.deltaTime;
            DisplayTime(timeremaining);
        }
        if (collectiblecount.count == 15)
        {
            timeisrunning = true;
        }
        if (timeremaining >= 120)
        {
            GetComponent<FPSController>().enabled = false;
            youwin.SetActive(false);
            playerfrog.SetActive(false);
            dedfrog.SetActive(true);
            dafrogdieded.SetActive(true);
            cam1.SetActive(true);
            cam2.SetActive(false);
            froghands.SetActive(false);
            walking.SetActive(false);
        }
    }
    void DisplayTime(float timetoDisplay)
    {
        // Adds one second for display only; e.g. 59.4 becomes 60.4 and shows as 01 : 00.
        timetoDisplay += 1;

        float minutes = Mathf.FloorToInt(timetoDisplay / 60);
        float seconds = Mathf.FloorToInt(timetoDisplay % 60);

        timeText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
    }
}
