/*
 * Same countdown as Timer, starting from 75 seconds: each frame subtracts scaled time and shows
 * mm:ss, and reaching zero shows EndScreen and plays "Death".
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class TimerLvL2 : MonoBehaviour
{
    public float timeRemaining = 75;
    public TextMeshProUGUI timeCounter;

    public GameObject EndScreen;

    public bool timerIsRunning = false;
    
    // Start is called before the first frame update
    void Start()
    {
        timerIsRunning = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;
                
                DisplayTime(timeRemaining);
                
            }
            else
            {
                Debug.Log("Time has run out!");
                timeRemaining = 0;
                // Stopping the timer here keeps this branch to a single run, so the end screen and
                // sound fire only once.
                timerIsRunning = false;

                
                EndScreen.gameObject.SetActive(true);
                FindObjectOfType<AudioManager>().Play("Death");
                Time.timeScale = 1f;
            }


        }
    }

        void DisplayTime(float timeToDisplay)
    {
        // Shifts the value up by one so partial seconds round up: after the first frame about
        // 74.98 remains, giving 75.98, which floors to 1 minute and 15 seconds, shown as 01:15.
        timeToDisplay += 1;

        float minutes = Mathf.FloorToInt(timeToDisplay / 60); 
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);

        timeCounter.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    public void FinishTimer()
    {
        timerIsRunning = false;
    }
}
