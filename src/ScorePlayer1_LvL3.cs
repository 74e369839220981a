/*
 * Runs the first player's pickup and list logic for the third level with different targets.
 * Trigger pickups raise per-item scores and lower shared static remaining counts for Milch, Wein
 * and Bier. Update reads the scores each frame to show the green frame or plus text per item. With
 * one Milch, three Wein and two Bier it plays the door sound once, starts the door animators and
 * shows the arrow. On death the carried items scatter to random spawn points and scores, counts
 * and markers reset; Mehl and Toilettenpapier are counted and dropped but are not on this list.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ScorePlayer1_LvL3 : MonoBehaviour
{
    //Score Image
    public SVGImage mehlImage;
    public SVGImage papierImage;
    public SVGImage milchImage;
    public SVGImage weinImage;
    public SVGImage bierImage;

    //Score Complete
    public Image gruenerRahmenMilchP1;
    public Text plusMilchP1;

    public Image gruenerRahmenWeinP1;
    public Text plusWeinP1;

    public Image gruenerRahmenBierP1;
    public Text plusBierP1;

    //Score Check
    public int ScoreMehl = 0;
    public int ScoreWein = 0;
    public int ScoreMilch = 0;
    public int ScoreBier = 0;
    public int ScorePapier = 0;

    //Pfeil

    public GameObject pfeil;
    /// <summary>
    /// True once the list is complete; it gates the finish collision and the one-time door sound,
    /// and is cleared on death.
    /// </summary>
    public bool isCollectedP1 = false;

    //End Screen
    public GameObject EndScreen;
    //doors
    public Animator doorRechts;
    public Animator doorLinks;

    //DropMehl
    public Transform[] spawnsMehl;
    public GameObject mehlPrefab;

    //DropPapier
    public Transform[] spawnsPapier;
    public GameObject papierPrefab;

    //DropMilch
    public Transform[] spawnsMilch;
    public GameObject milchPrefab;

    //DropBier
    public Transform[] spawnsBier;
    public GameObject bierPrefab;

    //DropWein
    public Transform[] spawnsWein;
    public GameObject weinPrefab;

    /// <summary>
    /// Status component on the same GameObject, fetched in Start and read every frame for dead.
    /// </summary>
    private P1StatusEffectManager death;
    public bool isFinished = false;

    // Start is called before the first frame update
    void Start()
    {
        // Doors stay frozen and the arrow hidden until Update sees a complete list.
        doorRechts.enabled = false;
        doorLinks.enabled = false;
        death = GetComponent<P1StatusEffectManager>();
        pfeil.gameObject.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D other) //Pikcup Items
    {
        // Mehl is counted and its icon shown, but no shared remaining count is lowered, since Mehl
        // is not on this level's list.
        if (other.CompareTag("Mehl"))
        {
            FindObjectOfType<AudioManager>().Play("pickingUp");
            mehlImage.enabled = true;
            AddScoreMehl();
            Destroy(other.gameObject);
        }
        else if (other.CompareTag("Wein"))
        {
            FindObjectOfType<AudioManager>().Play("pickingUp");
            weinImage.enabled = true;
            // Lowers the shared remaining Wein count; the death block restores it to 3.
            WeinCount_LvL3.weinAmount -= 1;
            AddScoreWein();
            Destroy(other.gameObject);
        }
        else if (other.CompareTag("Milch"))
        {
            FindObjectOfType<AudioManager>().Play("pickingUp");
            milchImage.enabled = true;
            MilchCount_LvL3.milchAmount -= 1;
            AddScoreMilch();
            Destroy(other.gameObject);
        }
        else if (other.CompareTag("Bier"))
        {
            FindObjectOfType<AudioManager>().Play("pickingUp");
            bierImage.enabled = true;
            BierCount_LvL3.bierAmount -= 1;
            AddScoreBier();
            Destroy(other.gameObject);
        }
        else if (other.CompareTag("Toilettenpapier"))
        {
            // Toilettenpapier is counted for dropping only and never affects the list.
            FindObjectOfType<AudioManager>().Play("pickingUp");
            papierImage.enabled = true;
            AddScorePapier();
            Destroy(other.gameObject);
        }
    }
    void AddScoreMehl() //AddScoreMehl()
    {
        ScoreMehl++;
    }

    void AddScorePapier() //AddScorePapier()
    {
        ScorePapier++;
    }

    void AddScoreMilch() //AddScoreMilch()
    {
        ScoreMilch++;
    }

    void AddScoreWein() //AddScoreWein()
    {
        ScoreWein++;
    }

    void AddScoreBier() //AddScoreBier()
    {
        ScoreBier++;
    }


    // Update is called once per frame
    void Update()
    {
        // Runs on every frame that dead is true; after the first, scores are zero and no further
        // items spawn.
        if (death.dead == true)
        {
            // Drops happen before the scores are zeroed, because each score is the number of
            // copies spawned.
            createMehl(ScoreMehl);
            createPapier(ScorePapier);
            createMilch(ScoreMilch);
            createWein(ScoreWein);
            createBier(ScoreBier);
            mehlImage.enabled = false;
            papierImage.enabled = false;
            milchImage.enabled = false;
            weinImage.enabled = false;
            bierImage.enabled = false;
            gruenerRahmenMilchP1.enabled = false;
            plusMilchP1.enabled = false;
            gruenerRahmenWeinP1.enabled = false;
            plusWeinP1.enabled = false;
            gruenerRahmenBierP1.enabled = false;
            plusBierP1.enabled = false;
            ScoreMehl = 0;
            ScorePapier = 0;
            ScoreMilch = 0;
            ScoreWein = 0;
            ScoreBier = 0;
            // Refills match the targets below: Milch 1, Wein 3, Bier 2.
            MilchCount_LvL3.milchAmount = 1;
            WeinCount_LvL3.weinAmount = 3;
            BierCount_LvL3.bierAmount = 2;
            isCollectedP1 = false;
        }
        
        //Score Check Milch
        if (ScoreMilch == 1)
        {
            gruenerRahmenMilchP1.enabled = true;
        }
        else if (ScoreMilch >= 1)
        {
            plusMilchP1.enabled = true;
        }
        //Score Check Wein
        if (ScoreWein == 3)
        {
            gruenerRahmenWeinP1.enabled = true;
        }
        else if (ScoreWein >= 3)
        {
            plusWeinP1.enabled = true;
        }
        //Score Check Bier
        if (ScoreBier == 2)
        {
            gruenerRahmenBierP1.enabled = true;
        }
        else if (ScoreBier >= 2)
        {
            plusBierP1.enabled = true;
        }


        // Evaluated every frame, so the doors and arrow are re-enabled each frame while the list
        // holds.
        if (ScoreMilch >= 1 && ScoreWein >= 3 && ScoreBier >= 2)
        {
            // The door sound plays once, when the list becomes complete.
            if (!isCollectedP1)
            {
                FindObjectOfType<AudioManager>().Play("door");
            }
            isCollectedP1 = true;
            doorRechts.enabled = true;
            doorLinks.enabled = true;
            pfeil.gameObject.SetActive(true);
        }
    }



    /// <summary>
    /// Works on a copy of the inspector array, so removed points return for the next death.
    /// </summary>
    void createMehl(int mehl)
    {
        List<Transform> mahlSpawns = new List<Transform>(spawnsMehl);
        for (int i = 0; i < mehl; i++)
        {
            // Ends early when points run out; with a score of 4 and three points, three Mehl
            // spawn.
            if (mahlSpawns.Count <= 0)
            {
                return;
            }

            // The int overload of Random.Range excludes the upper bound, so the index stays within
            // the list.
            int randomSpawnIndex = Random.Range(0, mahlSpawns.Count);
            Transform selectedSpawn = mahlSpawns[randomSpawnIndex];

            // Removing the point keeps each drop on its own spot.
            mahlSpawns.RemoveAt(randomSpawnIndex);
            Instantiate(mehlPrefab, selectedSpawn.position, selectedSpawn.rotation);
        }
    }

    /// <summary>
    /// Same distinct-random-point drop as createMehl, for Toilettenpapier.
    /// </summary>
    void createPapier(int papier)
    {
        List<Transform> papierSpawns = new List<Transform>(spawnsPapier);
        for (int i = 0; i < papier; i++)
        {
            if (papierSpawns.Count <= 0)
            {
                return;
            }

            int randomSpawnIndex = Random.Range(0, papierSpawns.Count);
            Transform selectedSpawn = papierSpawns[randomSpawnIndex];

            papierSpawns.RemoveAt(randomSpawnIndex);
            Instantiate(papierPrefab, selectedSpawn.position, selectedSpawn.rotation);
        }
    }
    /// <summary>
    /// Same distinct-random-point drop, for Milch.
    /// </summary>
    void createMilch(int milch)
    {
        List<Transform> milchSpawns = new List<Transform>(spawnsMilch);
        for (int i = 0; i < milch; i++)
        {
            if (milchSpawns.Count <= 0)
            {
                return;
            }

            int randomSpawnIndex = Random.Range(0, milchSpawns.Count);
            Transform selectedSpawn = milchSpawns[randomSpawnIndex];

            milchSpawns.RemoveAt(randomSpawnIndex);
            Instantiate(milchPrefab, selectedSpawn.position, selectedSpawn.rotation);
        }
    }
    /// <summary>
    /// Same distinct-random-point drop, for Wein.
    /// </summary>
    void createWein(int wein)
    {
        List<Transform> weinSpawns = new List<Transform>(spawnsWein);
        for (int i = 0; i < wein; i++)
        {
            if (weinSpawns.Count <= 0)
            {
                return;
            }

            int randomSpawnIndex = Random.Range(0, weinSpawns.Count);
            Transform selectedSpawn = weinSpawns[randomSpawnIndex];

            weinSpawns.RemoveAt(randomSpawnIndex);
            Instantiate(weinPrefab, selectedSpawn.position, selectedSpawn.rotation);
        }
    }
    /// <summary>
    /// Same distinct-random-point drop, for Bier.
    /// </summary>
    void createBier(int bier)
    {
        List<Transform> bierSpawns = new List<Transform>(spawnsBier);
        for (int i = 0; i < bier; i++)
        {
            if (bierSpawns.Count <= 0)
            {
                return;
            }

            int randomSpawnIndex = Random.Range(0, bierSpawns.Count);
            Transform selectedSpawn = bierSpawns[randomSpawnIndex];

            bierSpawns.RemoveAt(randomSpawnIndex);
            Instantiate(bierPrefab, selectedSpawn.position, selectedSpawn.rotation);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Requires the finish tag, a complete list and canTakeDamage false on the status
        // component.
        if (collision.gameObject.CompareTag("Finish") && isCollectedP1 == true && !death.canTakeDamage)
        {
            // SendMessage reaches the timer only if an object with exactly this name is in the
            // scene.
            GameObject.Find("GameManager").SendMessage("FinishTimer");
            isFinished = true;
            EndScreen.gameObject.SetActive(true);
            FindObjectOfType<AudioManager>().Play("Lachen");
            FindObjectOfType<AudioManager>().Play("Konfetti");
            FindObjectOfType<AudioManager>().Play("Korken");
        }
    }
}
