using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives player 2's infection state: starts a per-frame health drain on wall or infected-player
/// contact, stops it at 0 or full health, and handles death and respawn.
/// </summary>
public class P2StatusEffectManager : MonoBehaviour
{
    private Player2Health HealthP2; // Reference zu Player2Health Script
    public Healthbar_P2 healthBarP2; //Reference zu HealthbarP2 Script
    public P1StatusEffectManager effectManagerP1; // Reference zu P1StatusEffectManager Script
    public ParticleSystem infiziert; //Reference zur Zombie-Gas Partikeln

    //Reference der Spawn Points zur Spawn Funktion
    public Transform spawnPointP2;

    private Renderer rendP2; //Reference Renderer
    public PlayerMovement movementP2;

    //Variablen für TakeDamage/Die/DieAndRespawn Funktion
    public bool deadP2 = false;

    /// <summary>
    /// oneHit keeps a second collision from starting another drain coroutine while one is running.
    /// </summary>
    private bool oneHit = false;
    public bool canTakeDamageP2 = false;

    //Variable, um andere TakeDamage Funktionen zu triggern
    public bool P2infiziert = false;

    public GameObject Desinfektion;


    // Start is called before the first frame update
    void Start()
    {
        //Initalisierung zur Healthbar und zu den verschiedenen Scripts, die verbunden werden sollen
        HealthP2 = GetComponent<Player2Health>();
        healthBarP2.SetMaxHealth(HealthP2.maxHealthP2);
        // Falls back to a P1StatusEffectManager on the same object if none was assigned; otherwise
        // only a warning is logged and opponent infection is ignored.
        if (effectManagerP1 == null && GetComponent<P1StatusEffectManager>() != null)
        {
            effectManagerP1 = GetComponent<P1StatusEffectManager>();
        }
        else if (effectManagerP1 == null)
        {
            Debug.LogWarning("Missing P1StatusEffectManager Script");
        }
        rendP2 = GetComponent<Renderer>();
        movementP2 = GetComponent<PlayerMovement>();

    }

    // Funktion: Wenn der Spieler mit der Mauer kollidiert oder wenn P1infiziert = true & der Spieler mit P1 kollidiert, ...
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall" && oneHit == false)
        {
            oneHit = true;
            canTakeDamageP2 = true;
            StartCoroutine("TakeDamage"); // ... dann wird die Funktion TakeDamage() gestartet.
            // Only wall contact marks P2 as infected; catching it from player 1 drains health but
            // does not set P2infiziert, so P2 does not pass it on.
            P2infiziert = true;
            infiziert.Play(); // startet Partikeln
            healthBarP2.SetHealth(HealthP2.currentHealthP2); // Updated Healthbar ab der jetzigen Healthbar
            FindObjectOfType<AudioManager>().Play("Husten");
        }
        // The null check on effectManagerP1 keeps this branch from throwing when the warning in
        // Start was logged.
        if (canTakeDamageP2 == false && oneHit == false && effectManagerP1 != null && effectManagerP1.P1infiziert == true && collision.gameObject.CompareTag("Player"))
        {
            canTakeDamageP2 = true;
            oneHit = true;
            StartCoroutine("TakeDamage"); // ... dann wird die Funktion TakeDamage() gestartet.
            infiziert.Play(); // startet Partikeln
            healthBarP2.SetHealth(HealthP2.currentHealthP2); // Updated Healthbar ab der jetzigen Healthbar
            FindObjectOfType<AudioManager>().Play("Husten");
            
        }
    }
        //Funktion: Coroutine TakeDamage, ...
    public IEnumerator TakeDamage()
    {
        while (canTakeDamageP2)
            {
            // Drains 1 health per second independent of frame rate; from the default 15 a full
            // drain takes about 15 seconds.
            HealthP2.currentHealthP2 -= 1 * Time.deltaTime; // ... nimmt Healthpoints ab ...
            // Clamps to exactly 0 so the equality checks in Update can fire.
            if (HealthP2.currentHealthP2 < 0)
                {
                    HealthP2.currentHealthP2 = 0; //... bis HealthP2 == 0 nicht überschreiten
                }
                healthBarP2.SetHealth(HealthP2.currentHealthP2); // renewed auch die Healthbar bei jedem Healthpoint Verlust
                yield return null; //wird iteriert bis HealthP2.currentHealthP2 = 0
            }
        
    }
        void Update()
    {
        //wenn der Player2 im Desinfektion ist oder HealthP2 == minHealthP2 ...
        if (HealthP2.currentHealthP2 == 0 || HealthP2.currentHealthP2 == 15)
        {
            StopCoroutine("TakeDamage"); // hört auf, die Coroutine TakeDamage zu iterieren
            canTakeDamageP2 = false; // und Healthpoints können nicht mehr abgezogen werden
            oneHit = false;
            P2infiziert = false;
            infiziert.Stop(); // ... stoppen die Partikeln für P2
            healthBarP2.SetHealth(HealthP2.currentHealthP2); // und Healthbar wird auf die neue Healthbar gesetzt
        }
        
        //Funktion: wenn der Player2 keine Healthpoints mehr hat, ...
        if (HealthP2.currentHealthP2 == 0)
        {
            // A new DieAndRespawn starts only in the frame health is 0, because health is reset to
            // max right below.
            StartCoroutine(DieAndRespawn()); // ... dann wird die DieAndRespawn Coroutine gestartet
            FindObjectOfType<AudioManager>().Play("Death");
            StopCoroutine("TakeDamage"); // ... und die TakeDamage Coroutine wird beendet
            canTakeDamageP2 = false; 
            oneHit = false;
            P2infiziert = false;
            infiziert.Stop();
            rendP2.enabled = false;
            // Health is refilled immediately, before the respawn delay, so the player comes back
            // at full health.
            HealthP2.currentHealthP2 = HealthP2.maxHealthP2; // zu den maximalen Healthpoint wird HealthP2 gesetzt
            movementP2.enabled = true;
            // Score scripts read deadP2 in Update to drop items; it stays true for the 2-second
            // delay, so for that whole time their death branch runs every frame.
            deadP2 = true;
            healthBarP2.SetHealth(HealthP2.currentHealthP2); // und die Healthbar wird auf die neue Healthbar gesetzt
        }


    }


    //Die Coroutine "DieAndRespawn()" : wenn er tot ist, dann wird der Player unsichtbar, nach 2 Sekunden, ...
    private IEnumerator DieAndRespawn()
    {
        rendP2.enabled = false;
        yield return new WaitForSeconds(2); //... 2 Sekunden überspringen und den Player am Spawn Point P2 erscheinen lassen.
        // Z is forced to 0 so the player stays on the 2D plane regardless of the spawn point's
        // depth.
        this.transform.position = new Vector3(spawnPointP2.position.x, spawnPointP2.position.y, 0); // setzt die neue Position auf den Spawn Point P2
        this.transform.rotation = Quaternion.identity; // setzt die Rotation des Spielers wieder auf die Basis Rotation
        rendP2.enabled = true;
        deadP2 = false;
    }

}
