using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player 2's Level 2 tracker: the list needs 2 Mehl and 1 each of Milch, Wein and Papier; Bier is
/// picked up and dropped on death but not required.
/// </summary>
public class Score_Player2_LvL2 : MonoBehaviour
{
    //Variablen fuer deaktiviertene Mehl Prefab und Erhöhung des Mehlzähler
    public SVGImage mehlImageP2;
    //Variablen fuer deaktiviertene Wein Prefab und Erhöhung des Weinzähler
    public SVGImage weinImageP2;
    //Variablen fuer deaktiviertene Bier Prefab und Erhöhung des Bierzähler
    public SVGImage bierImageP2;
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

    //Variablen für Wein 
    public Image gruenerRahmenWeinP2;
    public Text plusWeinP2;

    //Variablen für Papier 
    public Image gruenerRahmenPapierP2;
    public Text plusPapierP2;

    public int ScoreMehl;
    public int ScoreWein;
    public int ScoreMilch;
    public int ScoreBier;
    public int ScorePapier;


    //Variablen für Pfeil über Spieler
    public GameObject pfeil;
    public bool isCollectedP2 = false;

    public GameObject EndScreenP2;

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

    //Variablen fuer Spawn von Bier Prefabs
    public Transform[] spawnsBier;
    public GameObject bierPrefab;

    //Variablen fuer Spawn von Wein Prefabs
    public Transform[] spawnsWein;
    public GameObject weinPrefab;

    private P2StatusEffectManager deathP2;

    public bool isFinished = false;

    // Start is called before the first frame update
    void Start()
    {
        //Initalisierung
        doorRechts.enabled = false;
        doorLinks.enabled = false;
        deathP2 = GetComponent<P2StatusEffectManager>();
        pfeil.gameObject.SetActive(false);
    }
    //Funktion: Wenn der Spieler mit einem Mehl/Papier/Milch-Wein-Bier Prefab kollidiert, ...


    private void OnTriggerEnter2D(Collider2D other)
    {
        // ... wird das Prefab des jeweiligen Items deaktiviert, zusätzlich wir Mehl, Papier, Wein, Bier und Milch um 1 erhöht
        if (other.CompareTag("Mehl"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            mehlImageP2.enabled = true;
            // Level 2 counters are separate from Level 1's; each is reset on death to its required
            // amount.
            MehlCount_LvL2_P2.mehlAmountP2--;
            AddScoreMehl();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Wein"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            weinImageP2.enabled = true;
            WeinCount_LvL2_P2.weinAmountP2--;
            AddScoreWein();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Milch"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            milchImageP2.enabled = true;
            MilchCount_LvL2_P2.milchAmountP2--;
            AddScoreMilch();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Bier"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            bierImageP2.enabled = true;
            // Bier is not on player 2's list, so no counter goes down here.
            AddScoreBier();
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Toilettenpapier"))
        {

            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            papierImageP2.enabled = true;
            // PapierCount_LvL2.papierAmount is reset to 1 in the death branch, like the other
            // Level 2 counters.
            PapierCount_LvL2.papierAmount--;
            AddScorePapier();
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
    private void AddScoreWein()
    {
        ScoreWein++; //Erhöht Wein um 1
    }
    private void AddScoreBier()
    {
        ScoreBier++; //Erhöht Bier um 1
    }

    // Update is called once per frame
    void Update()
    {
        // Funktion: Wenn der Spieler tot ist, werden die Items respet und die die Items werden deaktiviert.
        if (deathP2.deadP2 == true)
        {
            createMehl(ScoreMehl);
            createPapier(ScorePapier);
            createMilch(ScoreMilch);
            createWein(ScoreWein);
            createBier(ScoreBier);
            mehlImageP2.enabled = false;

            papierImageP2.enabled = false;

            milchImageP2.enabled = false;

            weinImageP2.enabled = false;

            bierImageP2.enabled = false;

            //Funktion: Wenn Spieler Tot/Healthpoints sind auf 0, sind alle Score Variablen 0, etc.          
            gruenerRahmenMehlP2.enabled = false;
            plusMehlP2.enabled = false;

            gruenerRahmenMilchP2.enabled = false;
            plusMilchP2.enabled = false;

            gruenerRahmenWeinP2.enabled = false;
            plusWeinP2.enabled = false;

            gruenerRahmenPapierP2.enabled = false;
            plusPapierP2.enabled = false;

            ScoreMehl = 0;
            ScorePapier = 0;
            ScoreMilch = 0;
            ScoreWein = 0;
            ScoreBier = 0;
            // These resets must mirror the door condition below: 2 Mehl, 1 Milch, 1 Wein, 1 Papier.
            MehlCount_LvL2_P2.mehlAmountP2 = 2;
            MilchCount_LvL2_P2.milchAmountP2 = 1;
            WeinCount_LvL2_P2.weinAmountP2 = 1;
            PapierCount_LvL2.papierAmount = 1;
            isCollectedP2 = false;
        }
        //Funktion: Wenn man 2 Mehl hat, dann wird um den Mehl Text ein grüner Rahmen gemacht, ...
        if (ScoreMehl == 2)
        {
            gruenerRahmenMehlP2.enabled = true;

        }
        else if (ScoreMehl >= 2) //... und sobald der Mehl Score öfter aufgesammelt wird, wird der ausgefüllte grüne Kreis und das Plus angezeigt.
        {
            plusMehlP2.enabled = true;
        }
        //Funktion: Wenn man 1 Milch hat, ...
        if (ScoreMilch == 1)
        {
            gruenerRahmenMilchP2.enabled = true;
        }
        else if (ScoreMilch >= 1)
        {
            plusMilchP2.enabled = true; //... wird das Plus daneben angezeigt.
        }
        //Funktion: Wenn man 1 Wein hat, ...
        if (ScoreWein == 1)
        {
            gruenerRahmenWeinP2.enabled = true;
        }
        else if (ScoreWein >= 1)
        {
            plusWeinP2.enabled = true; //... wird das Plus daneben angezeigt.
        }
        //Funktion: Wenn man 1 Papierrolle hat, ...
        if (ScorePapier == 1)
        {
            gruenerRahmenPapierP2.enabled = true;
        }
        else if (ScorePapier >= 1)
        {
            plusPapierP2.enabled = true; //... wird das Plus daneben angezeigt.
        }

        // Funktion: Wenn man die 5 Items hat, welche für Level 2 benötigt werden, ...
        if (ScoreMehl >= 2 && ScoreMilch >= 1 && ScoreWein >= 1 && ScorePapier >= 1)
        {
            // The door sound plays once, when the list becomes complete.
            if (!isCollectedP2)
            {
                FindObjectOfType<AudioManager>().Play("door");
            }
            isCollectedP2 = true;
            doorRechts.enabled = true;
            doorLinks.enabled = true;
            pfeil.gameObject.SetActive(true); // ... dann wird der Pfeil um den Spieler angezeigt.
        }


    }
    /// <summary>
    /// Each create method picks distinct spawn points without repeats; items beyond the available
    /// points are lost.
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
            // Int Random.Range excludes the maximum, so the index stays within the list.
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

    /// <summary>
    /// Wein drops only at the Wein spawn points; an empty array drops nothing.
    /// </summary>
    void createWein(int wein)
    {
        List<Transform> availablePlacesWein = new List<Transform>(spawnsWein);
        for (int i = 0; i < wein; i++)
        {
            if (availablePlacesWein.Count <= 0)
            {
                return;
            }
            int randomNumber = Random.Range(0, availablePlacesWein.Count);
            Transform placeToSpawnWein = availablePlacesWein[randomNumber];

            availablePlacesWein.RemoveAt(randomNumber);

            Instantiate(weinPrefab, placeToSpawnWein.position, placeToSpawnWein.rotation);
        }
    }

    /// <summary>
    /// Bier is dropped as well, even though the list never requires it.
    /// </summary>
    void createBier(int bier)
    {
        List<Transform> availablePlacesBier = new List<Transform>(spawnsBier);
        for (int i = 0; i < bier; i++)
        {
            if (availablePlacesBier.Count <= 0)
            {
                return;
            }
            int randomNumber = Random.Range(0, availablePlacesBier.Count);
            Transform placeToSpawnBier = availablePlacesBier[randomNumber];

            availablePlacesBier.RemoveAt(randomNumber);

            Instantiate(bierPrefab, placeToSpawnBier.position, placeToSpawnBier.rotation);
        }
    }

    //Funktion: Wenn der Spieler die benötigten Items hat und er die Ziellinie stellt, ...
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Finishing needs the full Level 2 list and no running health drain.
        if (collision.gameObject.CompareTag("Finish") && isCollectedP2 == true && deathP2.canTakeDamageP2 == false)
        {
            GameObject.Find("GameManager").SendMessage("FinishTimer");
            isFinished = true;
            EndScreenP2.gameObject.SetActive(true);
            FindObjectOfType<AudioManager>().Play("Lachen");
            FindObjectOfType<AudioManager>().Play("Konfetti");
            FindObjectOfType<AudioManager>().Play("Korken");
            // ... wird das EndScreenU für den Spieler angezeigt.
        }

    }
}
