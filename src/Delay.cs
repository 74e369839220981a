using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Delay : MonoBehaviour
{

    public GameObject Einkaufslisten;

    // Start is called before the first frame update
    void Start()
    {

        StartCoroutine("StartDelay");
        Einkaufslisten.gameObject.SetActive(true);
    }

    IEnumerator StartDelay()
    {
        //Timescale ist auf 1 Wenn tscale 0 ist wird alles was mit Zeit zu tun  hat angehalten, 
        Time.timeScale = 0;

        // This waits on real time because WaitForSeconds uses scaled time and would never finish
        // while timeScale is 0.
        float pauseTime = Time.realtimeSinceStartup + 3f;
        while (Time.realtimeSinceStartup < pauseTime)
            yield return 0;

        Einkaufslisten.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
