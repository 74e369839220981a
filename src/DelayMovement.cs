/*
 * Disables this object's PlayerMovement at start and turns it back on one second later from a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayMovement : MonoBehaviour
{
   public PlayerMovement movementP1;

    // Start is called before the first frame update
    void Start()
    {
        movementP1 = GetComponent<PlayerMovement>();
         movementP1.enabled = false;
         StartCoroutine(enable());
       
    }
    IEnumerator enable()
    {
        
       // This wait counts scaled time, so it stalls while Time.timeScale is 0.
       yield return new WaitForSeconds(1f);
        
        movementP1.enabled = true;
    }
}
