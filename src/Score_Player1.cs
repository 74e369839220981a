using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-player grocery tracker for player 1: counts pickups, opens the exit doors once the list is
/// met, drops the carried items back into the level on death and ends the race at the finish.
/// </summary>
public class Score_Player1 : MonoBehaviour
{
    //Variablen fuer deaktiviertene Mehl Prefab und Erhöhung des Mehlzähler
    public SVGImage mehlImage;
    //Variabeln fuer deaktiviertene Papier Prefab und Erhöhung des Papierzählers
    public SVGImage papierImage;
    //Variablen fuer deaktiviertene Milch Prefab und Erhöhung des Milchzählers
    public SVGImage milchImage;

    //Variablen für Mehl
    public Image gruenerRahmenMehlP1;
    public Text plusMehlP1;

    //Variablen fuer Papier
    public Image gruenerRahmenPapierP1;
    public Text plusPapierP1;

    /// <summary>
    /// Carried counts; the list here needs 2 Mehl and 1 Papier, Milch is counted and dropped on
    /// death but never checked for the doors.
    /// </summary>
    public int ScoreMehl = 0;
    public int ScorePapier;
    public int ScoreMilch = 0;

    //Variablen fuer Pfeil über Spieler
    public GameObject pfeil;
    public bool isCollectedP1 = false;

    public GameObject EndScreen;

    public Animator doorRechts;
    public Animator doorLinks;
    

    //Variablen fuer Spawn von Mehl Prefabs
    public Transform[] spawnsMehl;
    public GameObject mehlPrefab;

    //Variablen fuer Spawn von Papier-Rollen-Prefabs
    public Transform[] spawnsPapier;
    public GameObject papierPrefab;

    //Variablen fuer Spawn von Milch Prefabs
    public Transform[] spawnsMilch;
    public GameObject milchPrefab;

    private P1StatusEffectManager death;

    public bool isFinished = false;


    void Start()
    {
        // Door animators stay disabled until the list is complete, so the doors cannot open early.
        doorRechts.enabled = false;
        doorLinks.enabled = false;
        //Initalisierung
        death = GetComponent<P1StatusEffectManager>();
        pfeil.gameObject.SetActive(false);
    }
    //Funktion: Wenn der Spieler mit einem Mehl/Papier Prefab kollidiert, ...


    private void OnTriggerEnter2D(Collider2D other)
    {
        // ... wird das Prefab des jeweiligen Items deaktiviert, zusätzlich wir Mehl, Papier und Milch um 1 erhöht
        if (other.CompareTag("Mehl"))
        {

            // Each tag is checked separately, so a single trigger object with several matching
            // tags would count more than once.
            FindObjectOfType<AudioManager>().Play("pickingUp");
            mehlImage.enabled = true;
            // The shared static counter goes down per Mehl picked, and Update resets it to 2 on
            // death, so its start value must match the Mehl the list asks for.
            MehlCount_LvL1.mehlAmount--;
            AddScoreMehl();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Toilettenpapier"))
        {

            FindObjectOfType<AudioManager>().Play("pickingUp");
            papierImage.enabled = true;
            PapierCount_LvL1.papierAmount--;
            AddScorePapier();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Milch"))
        {

            FindObjectOfType<AudioManager>().Play("pickingUp");
            // Milch touches no shared counter, unlike Mehl and Papier, so no display value changes
            // for it here.
            milchImage.enabled = true;
            AddScoreMilch();
            Destroy(other.gameObject);
        }

        
    }
    private void AddScoreMehl()
    {
        ScoreMehl++; //Erhöht Mehl um 1
        
    }
    private void AddScorePapier()
    {
        ScorePapier++; //Erhöht Papier um 1
    }
    private void AddScoreMilch()
    {
        ScoreMilch++; //Erhöht Milch um 1
    }
    

    /// <summary>
    /// The death branch must run before the threshold checks below, so the zeroed scores take
    /// effect in the same frame the doors would otherwise be re-checked.
    /// </summary>
    void Update()
    {
        // Funktion: Wenn der Spieler tot ist, werden die Items respet und die die Items werden deaktiviert.
        if (death.dead == true) 
        {
            // Items are respawned from the scores before the scores are zeroed; swapping the order
            // would drop nothing.
            createMehl(ScoreMehl);
            createPapier(ScorePapier);
            createMilch(ScoreMilch);
            mehlImage.enabled = false;
            
            papierImage.enabled = false;
            
            milchImage.enabled = false;
            
            //Funktion: Wenn Spieler Tot/Healthpoints sind auf 0, sind alle Score Variablen 0, etc.
            gruenerRahmenMehlP1.enabled = false;
            plusMehlP1.enabled = false;
            
            gruenerRahmenPapierP1.enabled= false;
            plusPapierP1.enabled = false;

            ScoreMehl = 0;
            ScorePapier = 0;
            ScoreMilch = 0;
            // Resets the shared list counters to the full Level 1 requirement, 2 Mehl and 1
            // Papier, matching the door condition below.
            MehlCount_LvL1.mehlAmount = 2;
            PapierCount_LvL1.papierAmount = 1;
            // The doors and the arrow are not switched off here, so once opened they stay open
            // after a death; only isCollectedP1 blocks finishing.
            isCollectedP1 = false;
        }
        //Funktion: Wenn man 2 Mehl hat, dann wird um den Mehl Text ein grüner Rahmen gemacht, ...
        if (ScoreMehl == 2) 
        {
            // Exactly 2 shows the green frame; 3 or more also shows the plus, and the frame
            // already shown at 2 stays on because nothing here turns it off.
            gruenerRahmenMehlP1.enabled = true;
        }
        else if (ScoreMehl >= 2) //... und sobald der Mehl Score öfter aufgesammelt wird, wird der ausgefüllte grüne Kreis und das Plus angezeigt.
        {
            plusMehlP1.enabled = true;
        }
        //Funktion: Wenn man 1 Papierrolle hat, dann wird um den Papier Text ein grüner Rahmen gemacht, ...
        if (ScorePapier == 1) 
        {
            gruenerRahmenPapierP1.enabled = true;
        }
        else if (ScorePapier >= 1) //... und sobald der Papier Score öfter aufgesammelt wird, wird der ausgefüllte grüne Kreis und das Plus angezeigt.
        {
            plusPapierP1.enabled = true;
        }
        // Funktion: Wenn man 3 Items hat, welche für Level 1 benötigt werden, ...
        if (ScoreMehl >= 2 && ScorePapier >= 1)
        {
            // Runs every frame while the condition holds, re-enabling doors and arrow each time.
            isCollectedP1 = true;
            doorRechts.enabled = true;
            doorLinks.enabled = true;
            pfeil.gameObject.SetActive(true); // ... dann wird der Pfeil um den Spieler angezeigt.
        }

        
        }
    /// <summary>
    /// Drops up to mehl Mehl prefabs at distinct random spawn points; each point is removed after
    /// use so no two land on the same spot, and extra items beyond the number of points are lost.
    /// </summary>
    void createMehl(int mehl)
    {
        List<Transform> availablePlacesMehl = new List<Transform>(spawnsMehl);
        for (int i = 0; i < mehl; i++)
        {
            // With fewer spawn points than items, the rest are silently not created; with zero
            // items the loop never runs.
            if (availablePlacesMehl.Count <= 0)
            {
                return;
            }
            // The int overload of Random.Range excludes the upper bound, so the index is always
            // within the list.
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
        // Finishing also requires that player 1 is not currently taking damage, so a player still
        // draining health cannot end the race.
        if (collision.gameObject.CompareTag("Finish") && isCollectedP1 == true && death.canTakeDamage == false)
        {
            // SendMessage by name to the object called GameManager; if no object of that name
            // exists, Find returns null and this line throws.
            GameObject.Find("GameManager").SendMessage("FinishTimer");
            isFinished = true;
            EndScreen.gameObject.SetActive(true);
            FindObjectOfType<AudioManager>().Play("Lachen");
            FindObjectOfType<AudioManager>().Play("Konfetti");
            FindObjectOfType<AudioManager>().Play("Korken");
            // ... wird das EndScreenU für den Spieler angezeigt.
        }
        
    }
}
