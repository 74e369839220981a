/*
 * Escape toggles MainMenuUI together with Time.timeScale 0 or 1, tracking the state in a static
 * flag; QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
   /// <summary>
   /// Static, so the flag outlives scene loads and is shared by every instance of this class,
   /// separate from the same-named flags in other menu classes.
   /// </summary>
   public static bool GameIsPaused = false;

   public GameObject MainMenuUI;

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        MainMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    void Pause()
    {
        MainMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

public void QuitGame()
    {
        Debug.Log("Quit.");
        Application.Quit();
    }
}
