/*
 * Loads the scene named Menu each time LoadMenuScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Steuerung_Uebersicht : MonoBehaviour
{
    public void LoadMenuScene(string Menu)
    {
        SceneManager.LoadScene("Menu");
    }
}
