/*
 * Locks player two's movement at start: PlayerMovement is switched off, then re-enabled after one
 * second of scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayMovementP2 : MonoBehaviour
{
    public PlayerMovement movementP2;

    // Start is called before the first frame update
    void Start()
    {
        // Any PlayerMovement assigned in the Inspector is replaced by the one on this object.
        movementP2 = GetComponent<PlayerMovement>();
        movementP2.enabled = false;
        StartCoroutine(enable());
       
    }
    IEnumerator enable()
    {
        
        yield return new WaitForSeconds(1f);
        
        movementP2.enabled = true;
    }
}
