/*
 * Sets a player's health to 15 and plays the "Desinfektion" sound when an object tagged "Player"
 * or "Player2" collides with this object.
 */
using UnityEngine;

public class Desinfektion : MonoBehaviour
{

    private Player1Health playerHealth;
    private Player2Health player2Health;
  

    private void Awake() 
    {
        // The health targets are the first instances found in the scene at Awake, not components
        // read from the colliding object.
        playerHealth = FindObjectOfType<Player1Health>();
        player2Health = FindObjectOfType<Player2Health>();
    
    }

    private void OnCollisionEnter2D(Collision2D collPlayer) 
    {  
        if(collPlayer.gameObject.tag == "Player")
        {
           // Exactly 15 matches the equality check in P1StatusEffectManager.Update that ends the
           // infection.
           playerHealth.currentHealth = 15f; 
           FindObjectOfType<AudioManager>().Play("Desinfektion"); 
        }
        if(collPlayer.gameObject.tag == "Player2")
        {
           player2Health.currentHealthP2 = 15f;
           FindObjectOfType<AudioManager>().Play("Desinfektion");  
        }
    }

}
