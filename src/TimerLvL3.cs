/*
 * Same countdown as Timer with 90 seconds: scaled frame time is subtracted and shown as mm:ss, and
 * at zero EndScreen appears and "Death" plays.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
public class TimerLvL3 : MonoBehaviour
{
      public float timeRemaining = 90;
    public TextMeshProUGUI timeCounter;

    public GameObject EndScreen;

    public bool timerIsRunning = false;

    void Start()
    {
        timerIsRunning = true;
        
    }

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
                // With the flag cleared, later frames skip this branch, so the end sequence runs
                // only once.
                timerIsRunning = false;

                
                EndScreen.gameObject.SetActive(true);
                FindObjectOfType<AudioManager>().Play("Death");
                Time.timeScale = 1f;
            }


        }
    }

        void DisplayTime(float timeToDisplay)
    {
        // The added second rounds partial seconds up: about 89.98 left becomes 90.98, which floors
        // to 01:30.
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
