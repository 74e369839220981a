/*
 * Shows this scene for six seconds, then loads "TitleScreen"; the wait uses scaled time, so it
 * stalls if Time.timeScale is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        

        StartCoroutine(LoadingLevel());
    }

    IEnumerator LoadingLevel()
    {
        
        yield return new WaitForSeconds(6f);
        
     
        SceneManager.LoadScene("TitleScreen");
    }
    
}
