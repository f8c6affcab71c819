/*
 * Counts timeRemaining down by frame time once Start begins it, then clamps it to zero and stops.
 */
using UnityEngine;
using TMPro;

public class Timer : MonoBehaviour
{
    public float timeRemaining = 10;
    public bool timerIsRunning;

    void Start()
    {
        // Starts the timer automatically
        timerIsRunning = true;
    }
    void Update()
    {
        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;
            }
            else
            {
                // A frame can leave it slightly negative, e.g. 0.01 minus 0.016; the next frame
                // sets it to 0.
                timeRemaining = 0;
                timerIsRunning = false;

            }
        }

    }
}
