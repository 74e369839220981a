/*
 * Escape toggles pauseMenuUI and freezes or resumes time through Time.timeScale, with the state in
 * the static GameIsPaused; LoadMenu and QuitGame act as menu buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseMenu : MonoBehaviour
{ 
   public static bool GameIsPaused = false;

   public GameObject pauseMenuUI;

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
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    public void LoadMenu()
    {
        // Time.timeScale is global, so it is set back to 1 before loading; otherwise a 0 would
        // carry into "Menu".
        Time.timeScale = 1f;
        SceneManager.LoadScene("Menu");
    }

    public void QuitGame()
    {
        Debug.Log("Game has been quitted.");
        Application.Quit();
    }
}
