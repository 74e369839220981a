using UnityEngine;
using UnityEngine.SceneManagement;

public class PressKey : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button opens the menu scene.
        if (Input.anyKeyDown) 
        {
            SceneManager.LoadScene("Menu");
            Debug.Log("Detected Key");
        }
    }
}
