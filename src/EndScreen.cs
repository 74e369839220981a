/*
 * Returns to the "Menu" scene after eight seconds, or as soon as any key is pressed, whichever
 * comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;


public class EndScreen : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(Counting());
    }

    IEnumerator Counting()
    {
        // Scaled time: a Time.timeScale of 0 holds this wait.
        yield return new WaitForSeconds(8f);
        Debug.Log("Done");
        SceneManager.LoadScene("Menu");
    }

    void Update()
    {

        if (Input.anyKeyDown == true)
        {
           
            SceneManager.LoadScene("Menu");
            StopCoroutine(Counting());
        }



    }
}
