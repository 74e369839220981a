/*
 * Escape hides the Steuerung and Audio panels and sets Time.timeScale back to 1, but only while
 * the static GameIsPaused is true, which this class itself only clears.
 */
using UnityEngine;

public class Pause_Buttons : MonoBehaviour
{

    public static bool GameIsPaused = false;

    public GameObject Steuerung;
    public GameObject Audio;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                ResumeESC();
            }
        }
    }

    public void ResumeESC()
    {
        Steuerung.SetActive(false);
        Audio.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
}
