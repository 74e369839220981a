/*
 * Handles player one's infection: a hit from an object tagged "Wall", or from "Player2" while
 * player two is infected, starts a coroutine that drains Player1Health and the health bar. Update
 * ends the infection once health is exactly 0 or 15, and on 0 also plays the death sound, refills
 * health and hides the player for two seconds before moving it to spawnPointP1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class P1StatusEffectManager : MonoBehaviour
{
    Player1Health Health;
    public HealthbarP1 healthBar;
    
    public P2StatusEffectManager effectManagerP2;
    public ParticleSystem infiziert;
    public Transform spawnPointP1;
    private Renderer rend;
    public PlayerMovement movement;
    public bool dead;
    private bool oneHit;
    public bool canTakeDamage;

    public bool P1infiziert;

    public GameObject Desinfektion;
    void Start()
    {
        Health = GetComponent<Player1Health>();
        healthBar.SetMaxHealth(Health.maxHealth);

        // Falls back to a P2StatusEffectManager on this same object when none is assigned; if
        // neither exists, only a warning is logged, and infection from player two never triggers.
        if(effectManagerP2 == null && GetComponent<P2StatusEffectManager>() != null)
        {
            effectManagerP2 = GetComponent<P2StatusEffectManager>();
        }
        else if (effectManagerP2 == null)
        {
            Debug.LogWarning("Missing P2StatusEffectManager Script");
        }

        rend = GetComponent<Renderer>();
        movement = this.GetComponent<PlayerMovement>();
        
    }
    
    

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall" && oneHit == false)
        {
            oneHit = true;
            canTakeDamage = true;
            StartCoroutine("TakeDamage");
            P1infiziert = true;
            this.infiziert.Play();
            healthBar.SetHealth(Health.currentHealth);
            FindObjectOfType<AudioManager>().Play("Husten"); 
        }
        if(canTakeDamage == false && oneHit == false)
        {
                if(effectManagerP2 != null && effectManagerP2.P2infiziert && collision.gameObject.CompareTag("Player2"))
                {
                    canTakeDamage = true;
                    oneHit = true;
                    StartCoroutine("TakeDamage");
                    this.infiziert.Play();
                    healthBar.SetHealth(Health.currentHealth);
                    FindObjectOfType<AudioManager>().Play("Husten"); 
                }
        }

    }

    public IEnumerator TakeDamage()
    {
        while (canTakeDamage == true)
        {
            // Drains 1 × deltaTime per frame, about one point per second, so a full 15 lasts
            // roughly 15 seconds; clamping to exactly 0 lets the equality test in Update detect
            // death.
            Health.currentHealth -= 1f * Time.deltaTime;
            if (Health.currentHealth < 0)
            {
                Health.currentHealth = 0;
            }
            healthBar.SetHealth(Health.currentHealth);
            yield return null;
        }
    }

    void Update()
    {
        // Exact equality: 15 matches while health is still untouched at 15 or after it is set to
        // 15 outright, as Desinfektion does; the coroutine's first step runs inside
        // StartCoroutine, so a new infection is already below 15 by the next Update.
        if (Health.currentHealth == 0 || Health.currentHealth == 15)
        {
            StopCoroutine("TakeDamage");
            canTakeDamage = false;
            oneHit = false;
            P1infiziert = false;
            infiziert.Stop();
            healthBar.SetHealth(Health.currentHealth);
        }
        if (Health.currentHealth == 0)
        {
            // Health is refilled to maxHealth in this same frame, so this block runs once per
            // death while the coroutine handles the delay and respawn.
            StartCoroutine(DieAndRespawn());
            FindObjectOfType<AudioManager>().Play("Death");
            StopCoroutine("TakeDamage");
            canTakeDamage = false;
            oneHit = false;
            P1infiziert = false;
            infiziert.Stop();


            rend.enabled = false;
            Health.currentHealth = Health.maxHealth;
            movement.enabled = true;
            dead = true;
            healthBar.SetHealth(Health.currentHealth);
        }

    }

    IEnumerator DieAndRespawn()
    {

        rend.enabled = false;
        yield return new WaitForSeconds(2f);
        // Only x and y of the spawn point are used; z is set to 0.
        transform.position = new Vector3(spawnPointP1.position.x, spawnPointP1.position.y);
        transform.rotation = Quaternion.identity;
        rend.enabled = true;
        dead = false;

    }
}
