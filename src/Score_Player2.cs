using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player 2's Level 1 tracker: the list here is 1 Mehl and 2 Milch, and Papier is counted and
/// dropped but not required.
/// </summary>
public class Score_Player2 : MonoBehaviour
{
    //Variablen fuer deaktiviertene Mehl Prefab und Erhöhung des Mehlzähler
    public SVGImage mehlImageP2;
    //Variablen fuer deaktiviertene Milch Prefab und Erhöhung des Milchzähler
    public SVGImage milchImageP2;
    //Variabeln fuer deaktiviertene Papier Prefab und Erhöhung des Papierzählers
    public SVGImage papierImageP2;
    

    //Variablen für Mehl
    public Image gruenerRahmenMehlP2;
    public Text plusMehlP2;

    //Variablen für Milch
    public Image gruenerRahmenMilchP2;
    public Text plusMilchP2;

    public int ScoreMehlP2;
    public int ScoreMilchP2;
    public int ScorePapierP2;


    //Variablen für Pfeil über Spieler
    public GameObject pfeil;
    public GameObject EndScreen2;
    public bool isCollectedP2 = false;

    public Animator doorRechts;
    public Animator doorLinks;

    public bool isfinished = false;

    //Variablen fuer Spawn von Mehl Prefabs
    public Transform[] spawnsMehl;
    public GameObject mehlPrefab;

    //Variablen fuer Spawn von Papier-Rollen-Prefabs
    public Transform[] spawnsPapier;
    public GameObject papierPrefab;

    //Variablen fuer Spawn von Milch Prefabs
    public Transform[] spawnsMilch;
    public GameObject milchPrefab;

    private P2StatusEffectManager deathP2;


    // Start is called before the first frame update
    void Start()
    {
        //Initalisierung
        doorRechts.enabled = false;
        doorLinks.enabled = false;
        deathP2 = GetComponent<P2StatusEffectManager>();
        pfeil.gameObject.SetActive(false);
    }
    //Funktion: Wenn der Spieler mit einem Mehl/Papier Prefab kollidiert, ...


    private void OnTriggerEnter2D(Collider2D other)
    {
        // ... wird das Prefab des jeweiligen Items deaktiviert, zusätzlich wir Mehl, Papier und Milch um 1 erhöht
        if (other.CompareTag("Mehl"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            mehlImageP2.enabled = true;
            // Uses a player-2-specific Mehl counter, reset to 1 on death to match the 1 Mehl
            // required.
            MehlCountP2_LVL1.mehlAmountP2--;
            AddScoreMehl();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Milch"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            milchImageP2.enabled = true;
            // MilchCount_LvL1 is decremented only by player 2 here; it is reset to 2 on death,
            // matching the 2 Milch required.
            MilchCount_LvL1.milchAmount--;
            AddScoreMilchP2();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Toilettenpapier"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            // Papier has no shared counter for player 2, so only the score changes.
            papierImageP2.enabled = true;
            AddScorePapierP2();
            Destroy(other.gameObject);
        }
    }
    private void AddScoreMehl()
    {
        ScoreMehlP2++; //Erhöht Mehl um 1
    }
    private void AddScoreMilchP2()
    {
        ScoreMilchP2++; //Erhöht Milch um 1
    }
    private void AddScorePapierP2()
    {
        ScorePapierP2++; //Erhöht Papier um 1
    }
    
    /// <summary>
    /// Same order as for player 1: respawn carried items, then zero the scores; reversing it would
    /// drop nothing.
    /// </summary>
    void Update()
    {
        // Funktion: Wenn der Spieler tot ist, werden die Items respet und die die Items werden deaktiviert.
        if (deathP2.deadP2 == true)
        {
            createMehl(ScoreMehlP2);
            createPapier(ScorePapierP2);
            createMilch(ScoreMilchP2);
            mehlImageP2.enabled = false;

            papierImageP2.enabled = false;

            milchImageP2.enabled = false;

            //Funktion: Wenn Spieler Tot/Healthpoints sind auf 0, sind alle Score Variablen 0, etc.          
            gruenerRahmenMehlP2.enabled = false;
            plusMehlP2.enabled = false;
            
            gruenerRahmenMilchP2.enabled = false;
            plusMilchP2.enabled = false;

            ScoreMehlP2 = 0;
            ScorePapierP2 = 0;
            ScoreMilchP2 = 0;
            MilchCount_LvL1.milchAmount = 2;
            MehlCountP2_LVL1.mehlAmountP2 = 1;
            // Doors and arrow remain active after a death; only isCollectedP2 gates the finish.
            isCollectedP2 = false;
        }
        //Funktion: Wenn man 1 Mehl hat, dann wird um den Mehl Text ein grüner Rahmen gemacht, ...
        if (ScoreMehlP2 == 1) 
        {
            gruenerRahmenMehlP2.enabled = true;
            
        }
        else if (ScoreMehlP2 >= 1) //... und sobald der Mehl Score öfter aufgesammelt wird, wird der ausgefüllte grüne Kreis und das Plus angezeigt.
        {
            plusMehlP2.enabled = true;
        }
        // Exactly 2 Milch shows the frame; 3 or more also shows the plus.
        if (ScoreMilchP2 == 2)
        {
            gruenerRahmenMilchP2.enabled = true;
        }
        else if (ScoreMilchP2 >= 2) //... und sobald der Milch Score öfter aufgesammelt wird, wird der ausgefüllte grüne Kreis und das Plus angezeigt.
        {
            plusMilchP2.enabled = true;
        }
        

        // Funktion: Wenn man 3 Items hat, welche für Level 1 benötigt werden, ...
        if (ScoreMehlP2 >= 1 && ScoreMilchP2 >= 2)
        {
            isCollectedP2 = true;
            doorRechts.enabled = true;
            doorLinks.enabled = true;
            pfeil.gameObject.SetActive(true); // ... dann wird der Pfeil um den Spieler angezeigt.
        }


    }
    /// <summary>
    /// Spawns up to mehl items at distinct random points; items beyond the number of points are not
    /// created.
    /// </summary>
    void createMehl(int mehl)
    {
        List<Transform> availablePlacesMehl = new List<Transform>(spawnsMehl);
        for (int i = 0; i < mehl; i++)
        {
            if (availablePlacesMehl.Count <= 0)
            {
                return;
            }
            // Int Random.Range excludes the maximum, so the index is valid.
            int randomNumber = Random.Range(0, availablePlacesMehl.Count);
            Transform placeToSpawnMehl = availablePlacesMehl[randomNumber];

            availablePlacesMehl.RemoveAt(randomNumber);

            Instantiate(mehlPrefab, placeToSpawnMehl.position, placeToSpawnMehl.rotation);
        }
    }
    void createPapier(int papier)
    {
        List<Transform> availablePlacesPapier = new List<Transform>(spawnsPapier);
        for (int i = 0; i < papier; i++)
        {
            if (availablePlacesPapier.Count <= 0)
            {
                return;
            }
            int randomNumber = Random.Range(0, availablePlacesPapier.Count);
            Transform placeToSpawnPapier = availablePlacesPapier[randomNumber];

            availablePlacesPapier.RemoveAt(randomNumber);

            Instantiate(papierPrefab, placeToSpawnPapier.position, placeToSpawnPapier.rotation);
        }
    }

    void createMilch(int milch)
    {
        List<Transform> availablePlacesMilch = new List<Transform>(spawnsMilch);
        for (int i = 0; i < milch; i++)
        {
            if (availablePlacesMilch.Count <= 0)
            {
                return;
            }
            int randomNumber = Random.Range(0, availablePlacesMilch.Count);
            Transform placeToSpawnMilch = availablePlacesMilch[randomNumber];

            availablePlacesMilch.RemoveAt(randomNumber);

            Instantiate(milchPrefab, placeToSpawnMilch.position, placeToSpawnMilch.rotation);
        }
    }
    //Funktion: Wenn der Spieler die benötigten Items hat und er die Ziellinie stellt, ...
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Requires the list and no running drain, so an infected player cannot finish until the
        // drain stops.
        if (collision.gameObject.CompareTag("Finish") && isCollectedP2 == true && deathP2.canTakeDamageP2 == false)
        {
            // Looks up the object named GameManager by name; a rename there breaks this call.
            GameObject.Find("GameManager").SendMessage("FinishTimer");
            EndScreen2.gameObject.SetActive(true);
            isfinished = true;
            FindObjectOfType<AudioManager>().Play("Lachen");
            FindObjectOfType<AudioManager>().Play("Konfetti");
            FindObjectOfType<AudioManager>().Play("Korken");
            // ... wird das EndScreenU für den Spieler angezeigt.
        }

    }
}
