/*
 * Loads "Level1" after this object stays a few seconds inside a trigger tagged "LevelPlatform1",
 * running the platform animation meanwhile; leaving resets the count and the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{


    public int stayTime = 3;

    private bool counting;
    public Animator levelAnimation;

    void OnTriggerEnter2D(Collider2D collisionStay)
    {
        if (collisionStay.gameObject.tag == "LevelPlatform1")
        {
            

            counting = true;
            StartCoroutine("countingTime");
            levelAnimation.enabled = true;

            Debug.Log("counting");

        }
    }

    void OnTriggerExit2D(Collider2D collisionStay)
    {

        if (collisionStay.gameObject.tag == "LevelPlatform1")
        {
            counting = false;
            StopCoroutine("countingTime");
            // The reset is always to 3, whatever stayTime was set to in the Inspector.
            stayTime = 3;
            levelAnimation.enabled = false;

            // Rewinds the circles state to normalized time 0 on any layer, so the next entry plays
            // it from its start.
            levelAnimation.Play("lvlm_PlatformCircles", -1 ,0f);

            Debug.Log("counting ended");
            
           
            
        }
    }

    IEnumerator countingTime()
    {
        while (counting)
        {
            // The first decrement runs inside StartCoroutine, then one per second: from 3 it reads
            // 2 at once, 1 after one second and 0 after two, so Update loads the level about two
            // seconds after entry.
            stayTime -= 1;
           
            yield return new WaitForSeconds(1f);

            
        }

    }

    void Update()
    {

        if(stayTime == 0 && counting)
        {
            
            Debug.Log("stayTime has reached 0");
            counting = false;
            levelAnimation.enabled = false;
            StopCoroutine("countingTime");
             SceneManager.LoadScene("Level1");

        }
    }
}
