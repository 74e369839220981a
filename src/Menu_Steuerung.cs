/*
 * Escape hides the Steuerung, Audio and Credits panels and sets Time.timeScale back to 1, but only
 * while the static GameIsPaused is true, which this class itself only ever clears.
 */
using UnityEngine;

public class Menu_Steuerung : MonoBehaviour
{
   public static bool GameIsPaused = false;

   public GameObject Steuerung;
   public GameObject Audio;
   public GameObject Credits;

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameIsPaused)
            {
                ResumeESC();
            }
           
        }
    }

    public void ResumeESC()
    {
        Steuerung.SetActive(false);
        Audio.SetActive(false);
        Credits.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
   
}
