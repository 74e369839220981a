using UnityEngine;
using UnityEngine.SceneManagement;


public class PressAnyKey_Title : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button moves on to the controls overview.
        if (Input.anyKeyDown)
        {
            SceneManager.LoadScene("Steuerung_Übersicht");
            Debug.Log("Detected Key");
        }
    }
}
