/*
 * Tracks which goods player 2 picks up in level 3 and opens the exit from that tally. Trigger
 * contacts are matched by tag: the item is destroyed, its icon is shown and its count rises, while
 * static remaining counters on the MehlCount, MilchCount and PapierCount classes fall. Each Update
 * first handles deathP2.deadP2 by respawning every held item at random spawn points and clearing
 * scores, icons and counters. It then checks the quotas of two Mehl, one Milch and three Papier.
 * Meeting them opens the doors and shows the arrow, and touching a Finish collider then ends the
 * run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Score_Player2_LvL3 : MonoBehaviour
{
    //Images for Food Items
    public SVGImage mehlImageP2;
    public SVGImage papierImageP2;
    public SVGImage milchImageP2;
    public SVGImage weinImageP2;
    public SVGImage bierImageP2;

    //Images for green Frame and Text
    public Image gruenerRahmenMehlP2;
    public Text plusMehlP2;

    public Image gruenerRahmenMilchP2;
    public Text plusMilchP2;

    public Image gruenerRahmenPapierP2;
    public Text plusPapierP2;

    /// <summary>
    /// Per-item pickup counts; Update checks Mehl, Milch and Papier against quotas 2, 1 and 3,
    /// while Wein and Bier are only counted and respawned.
    /// </summary>
    public int ScoreMehl;
    public int ScoreWein;
    public int ScoreMilch;
    public int ScoreBier;
    public int ScorePapier;

    public GameObject pfeil;

    /// <summary>
    /// Set once all quotas are met; limits the door sound to one play and is required by
    /// OnCollisionEnter2D to finish.
    /// </summary>
    public bool isCollectedP2;

    public GameObject EndScreenP2;

    //door animations
    public Animator doorRechts;
    public Animator doorLinks;

    //spawn Points food

    public Transform[] spawnsMehl;
    public GameObject mehlPrefab;

    public Transform[] spawnsPapier;
    public GameObject papierPrefab;

    public Transform[] spawnsMilch;
    public GameObject milchPrefab;

    public Transform[] spawnsBier;
    public GameObject bierPrefab;

    public Transform[] spawnsWein;
    public GameObject weinPrefab;

    //talk to the player death
    private P2StatusEffectManager deathP2;

    public bool isFinished;

    // Start is called before the first frame update
    void Start()
    {
        // The animators start disabled so the doors stay shut until Update enables them once the
        // quotas are met.
        doorRechts.enabled = false;
        doorLinks.enabled = false;
        // Taken from the same GameObject; Update and OnCollisionEnter2D read it every frame, so
        // that component must be present.
        deathP2 = GetComponent<P2StatusEffectManager>();

        pfeil.gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks tags in order and returns after the first match, so a collider counts once; Wein and
    /// Bier raise scores but change no static counter.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Mehl"))
        {
            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            mehlImageP2.enabled = true;
            // Lowers the shared remaining count for Mehl; Update puts it back to 2 on death.
            MehlCount_LvL3_P2.mehlAmountP2 -= 1;
            AddScoreMehl();
            Destroy(other.gameObject);
            return;
        }

        if (other.CompareTag("Wein"))
        {
            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            weinImageP2.enabled = true;
            AddScoreWein();
            Destroy(other.gameObject);
            return;
        }

        if (other.CompareTag("Milch"))
        {
            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            milchImageP2.enabled = true;
            MilchCount_LvL3_P2.milchAmountP2 -= 1;
            AddScoreMilch();
            Destroy(other.gameObject);
            return;
        }

        if (other.CompareTag("Bier"))
        {
            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            bierImageP2.enabled = true;
            AddScoreBier();
            Destroy(other.gameObject);
            return;
        }

        if (other.CompareTag("Toilettenpapier"))
        {
            FindObjectOfType<AudioManager>().Play("P2_pickingUp");
            papierImageP2.enabled = true;
            PapierCount_LvL3_P2.papierAmount -= 1;
            AddScorePapier();
            Destroy(other.gameObject);
        }
    }

    private void AddScoreMehl()
    {
        ScoreMehl += 1;
    }

    private void AddScorePapier()
    {
        ScorePapier += 1;
    }

    private void AddScoreMilch()
    {
        ScoreMilch += 1;
    }

    private void AddScoreWein()
    {
        ScoreWein += 1;
    }

    private void AddScoreBier()
    {
        ScoreBier += 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs on every frame that deadP2 is true; the scores are zeroed below, so a second such
        // frame spawns nothing more.
        if (deathP2.deadP2)
        {
            // Drops the held items back into the level, one per count, before the counts are
            // cleared.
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

            gruenerRahmenMehlP2.enabled = false;
            plusMehlP2.enabled = false;

            gruenerRahmenMilchP2.enabled = false;
            plusMilchP2.enabled = false;

            gruenerRahmenPapierP2.enabled = false;
            plusPapierP2.enabled = false;

            ScoreMehl = 0;
            ScorePapier = 0;
            ScoreMilch = 0;
            ScoreWein = 0;
            ScoreBier = 0;

            // Restores the remaining counters to the quotas checked below: 2 Mehl, 1 Milch, 3
            // Papier.
            MehlCount_LvL3_P2.mehlAmountP2 = 2;
            MilchCount_LvL3_P2.milchAmountP2 = 1;
            PapierCount_LvL3_P2.papierAmount = 3;

            // Cleared so the door sound can play again when the list is completed anew.
            isCollectedP2 = false;
        }

        // Only exactly the quota shows the green frame, so the else branch fires only above it;
        // for example, ScoreMehl 3 enables the plus text while the frame stays on from when the
        // count was 2.
        if (ScoreMehl == 2)
        {
            gruenerRahmenMehlP2.enabled = true;
        }else if (ScoreMehl >= 2)
        {
            plusMehlP2.enabled = true;
        }
        

        if (ScoreMilch == 1)
        {
            gruenerRahmenMilchP2.enabled = true;
        }else if (ScoreMilch >= 1)
        {
            plusMilchP2.enabled = true;
        }

        if (ScorePapier == 3)
        {
            gruenerRahmenPapierP2.enabled = true;
        }else if (ScorePapier >= 3)
        {
            plusPapierP2.enabled = true;
        }



        // All three quotas must hold at once; Wein and Bier do not count toward opening the doors.
        if (ScoreMehl >= 2 && ScoreMilch >= 1 && ScorePapier >= 3)
        {
            // The door sound plays once, when the list becomes complete.
            if (!isCollectedP2)
            {
                FindObjectOfType<AudioManager>().Play("door");
            }
            isCollectedP2 = true;

            doorRechts.enabled = true;
            doorLinks.enabled = true;
            pfeil.gameObject.SetActive(true);
        }
    }



    void createMehl(int mehl)
    {
        // Copies the spawn array so each drawn point can be removed, giving distinct points per
        // call and leaving the inspector array unchanged.
        List<Transform> PossibleSpawns = new List<Transform>(spawnsMehl);

        for (int i = 0; i < mehl; i++)
        {
            // Stops early when points run out; for example, 3 items with 2 spawn points spawn only
            // 2.
            if (PossibleSpawns.Count <= 0)
            {
                return;
            }

            // Random.Range with integers excludes the upper bound, so the index is always a valid
            // list position.
            int index = Random.Range(0, PossibleSpawns.Count);

            Transform spawnPoint = PossibleSpawns[index];

            PossibleSpawns.RemoveAt(index);

            Instantiate(mehlPrefab, spawnPoint.position, spawnPoint.rotation);

        }

    }

    /// <summary>
    /// Uses the same draw-without-replacement scheme as createMehl, with the Papier spawn points
    /// and prefab.
    /// </summary>
    void createPapier(int papier)
    {
        List<Transform> PossibleSpawns = new List<Transform>(spawnsPapier);

        for (int i = 0; i < papier; i++)
        {
            if (PossibleSpawns.Count <= 0)
            {
                return;
            }

            int index = Random.Range(0, PossibleSpawns.Count);

            Transform spawnPoint = PossibleSpawns[index];

            PossibleSpawns.RemoveAt(index);

            Instantiate(papierPrefab, spawnPoint.position, spawnPoint.rotation);

        }

    }

    void createMilch(int milch)
    {
        List<Transform> PossibleSpawns = new List<Transform>(spawnsMilch);

        for (int i = 0; i < milch; i++)
        {
            if (PossibleSpawns.Count <= 0)
            {
                return;
            }

            int index = Random.Range(0, PossibleSpawns.Count);

            Transform spawnPoint = PossibleSpawns[index];

            PossibleSpawns.RemoveAt(index);

            Instantiate(milchPrefab, spawnPoint.position, spawnPoint.rotation);

        }

    }

    void createWein(int wein)
    {
        List<Transform> PossibleSpawns = new List<Transform>(spawnsWein);

        for (int i = 0; i < wein; i++)
        {
            if (PossibleSpawns.Count <= 0)
            {
                return;
            }

            int index = Random.Range(0, PossibleSpawns.Count);

            Transform spawnPoint = PossibleSpawns[index];

            PossibleSpawns.RemoveAt(index);

            Instantiate(weinPrefab, spawnPoint.position, spawnPoint.rotation);

        }

    }

    void createBier(int bier)
    {
        List<Transform> PossibleSpawns = new List<Transform>(spawnsBier);

        for (int i = 0; i < bier; i++)
        {
            if (PossibleSpawns.Count <= 0)
            {
                return;
            }

            int index = Random.Range(0, PossibleSpawns.Count);

            Transform spawnPoint = PossibleSpawns[index];

            PossibleSpawns.RemoveAt(index);

            Instantiate(bierPrefab, spawnPoint.position, spawnPoint.rotation);

        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Finishing needs a Finish collision, a complete list and deathP2.canTakeDamageP2 being
        // false.
        if (collision.gameObject.CompareTag("Finish") && isCollectedP2 && !deathP2.canTakeDamageP2)
        {
            // SendMessage calls FinishTimer on the object named GameManager, which is looked up by
            // name on each finish.
            GameObject.Find("GameManager").SendMessage("FinishTimer");
            isFinished = true;
            EndScreenP2.gameObject.SetActive(true);
            FindObjectOfType<AudioManager>().Play("Lachen");
            FindObjectOfType<AudioManager>().Play("Konfetti");
            FindObjectOfType<AudioManager>().Play("Korken");
        }
    }
}
