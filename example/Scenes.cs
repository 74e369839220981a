/*
 * Builds the seven scenes that Host loads by build index. Register resets Host and adds each
 * scene's name with a build action, which Host.Load later runs to create GameObjects and attach
 * scripts. Small helpers name, tag, place, hide and add colliders. Level collects shared values in
 * dictionaries keyed by field name. After all objects exist, Wire fills every still-null public
 * field, either from those values or through Lookup, which searches the scene or makes a new
 * object. Wiring comes last so lookups can find objects created later in the build.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, each making its objects with the game's scripts, their fields wired
/// as the Unity inspector would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each level's AudioManager gets one Sound per name, with a clip of that name, volume 1 and
    /// pitch 1.
    /// </summary>
    static readonly string[] soundNames = { "Husten", "Death", "pickingUp", "P2_pickingUp", "door", "Lachen", "Konfetti", "Korken", "Desinfektion" };

    // Item tags and the names the score classes give them in their fields (spawnsPapier, papierPrefab).
    static readonly string[,] kinds = { { "Mehl", "Mehl" }, { "Milch", "Milch" }, { "Toilettenpapier", "Papier" }, { "Wein", "Wein" }, { "Bier", "Bier" } };

    /// <summary>
    /// Resets the engine and puts the seven scenes into the build settings.
    /// </summary>
    public static void Register()
    {
        // Reset also clears the scene list, so calling Register again does not append duplicates.
        Host.Reset();
        // A scene's position in this list is its build index; Loading is index 0, the one Program
        // loads first.
        Host.scenes.Add(("Loading", () => new GameObject("Loading").AddComponent<Loading>()));
        Host.scenes.Add(("TitleScreen", () => new GameObject("PressAnyKey").AddComponent<PressAnyKey_Title>()));
        Host.scenes.Add(("Steuerung_Übersicht", () =>
        {
            new GameObject("PressKey").AddComponent<PressKey>();
            new GameObject("Weiter").AddComponent<Steuerung_Uebersicht>();
        }));
        Host.scenes.Add(("Menu", Menu));
        // Level1 uses the first 3 kinds (Mehl, Milch, Toilettenpapier); Level2 and Level3 use all
        // 5. Counter classes follow as params.
        Host.scenes.Add(("Level1", () => Level(typeof(Timer), typeof(Score_Player1), typeof(Score_Player2), 3,
            typeof(MehlCount_LvL1), typeof(PapierCount_LvL1), typeof(MehlCountP2_LVL1), typeof(MilchCount_LvL1))));
        Host.scenes.Add(("Level2", () => Level(typeof(TimerLvL2), typeof(ScorePlayer1_LvL2), typeof(Score_Player2_LvL2), 5,
            typeof(MehlCount_LvL2), typeof(MilchCount_LvL2), typeof(WeinCount_LvL2), typeof(BierCount_LvL2),
            typeof(MehlCount_LvL2_P2), typeof(MilchCount_LvL2_P2), typeof(WeinCount_LvL2_P2), typeof(PapierCount_LvL2))));
        Host.scenes.Add(("Level3", () => Level(typeof(TimerLvL3), typeof(ScorePlayer1_LvL3), typeof(Score_Player2_LvL3), 5,
            typeof(MilchCount_LvL3), typeof(WeinCount_LvL3), typeof(BierCount_LvL3),
            typeof(MehlCount_LvL3_P2), typeof(MilchCount_LvL3_P2), typeof(PapierCount_LvL3_P2))));
    }

    static void Menu()
    {
        new GameObject("MainMenu").AddComponent<MainMenu>().MainMenuUI = Hidden("MainMenuUI");
        Menu_Steuerung panels = new GameObject("Menu_Steuerung").AddComponent<Menu_Steuerung>();
        panels.Steuerung = Hidden("Steuerung");
        panels.Audio = Hidden("Audio");
        panels.Credits = Hidden("Credits");
        // Player1 moves with W, A, S, D and Player2 with the arrow keys, placed 2 units apart.
        GameObject player1 = Player("Player1", "Player", new Vector3(0f, 0f), KeyCode.W, KeyCode.A, KeyCode.S, KeyCode.D);
        Player("Player2", "Player2", new Vector3(2f, 0f), KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.RightArrow);
        // All three selection scripts sit on Player1. Each is given the disabled Animator of its
        // own platform, so Wire leaves those fields alone.
        player1.AddComponent<LevelSelection>().levelAnimation = Platform(1);
        player1.AddComponent<LevelSelection2>().levelAnimation = Platform(2);
        player1.AddComponent<LevelSelection3>().levelAnimation = Platform(3);
    }

    /// <summary>
    /// The three levels differ only in their timer, score and counter classes and their items
    /// (the first itemKinds of kinds).
    /// </summary>
    static void Level(System.Type timer, System.Type scoreP1, System.Type scoreP2, int itemKinds, params System.Type[] counters)
    {
        AudioManager audioManager = new GameObject("AudioManager").AddComponent<AudioManager>();
        // sounds is set before any frame runs, so AudioManager's Awake in the first frame finds
        // each Sound and gives it an AudioSource.
        audioManager.sounds = System.Array.ConvertAll(soundNames, name => new Sound { name = name, clip = new AudioClip { name = name }, volume = 1f, pitch = 1f });
        GameObject gameManager = new GameObject("GameManager");
        // AddComponent with a Type lets this one method attach whichever timer class the level
        // passes.
        gameManager.AddComponent(timer);
        new GameObject("TimeCounter").AddComponent<TextMeshProUGUI>();
        new GameObject("Einkaufsliste").AddComponent<Delay>();
        Hidden("Einkaufslisten");

        Dictionary<string, object> given = new Dictionary<string, object>();
        // For kind k, four items are placed at y = 2k + 4 and x = 0, 2, 4, 6, with three spawn
        // points at x = 10, 12, 14 on the same row. For k = 2 this gives Toilettenpapier1 to 4 at
        // y = 8.
        for (int k = 0; k < itemKinds; k++)
        {
            string tag = kinds[k, 0];
            Transform[] spawns = new Transform[3];
            for (int i = 0; i < 4; i++)
            {
                Item(new GameObject(tag + (i + 1)), tag, new Vector3(2f * i, 2f * k + 4f));
            }
            for (int i = 0; i < spawns.Length; i++)
            {
                spawns[i] = At(new GameObject("Spawn" + tag + (i + 1)), new Vector3(2f * i + 10f, 2f * k + 4f)).transform;
            }
            // Keys follow the score classes' field names: Toilettenpapier gives spawnsPapier and
            // papierPrefab, while Mehl gives spawnsMehl and mehlPrefab.
            given["spawns" + kinds[k, 1]] = spawns;
            // Host.Prefab keeps the object out of Host.objects, so neither Show nor Wire sees it.
            // It still gets its tag and a trigger collider.
            given[kinds[k, 1].ToLower() + "Prefab"] = Item(Host.Prefab(tag), tag, new Vector3(0f, 0f));
        }

        // Level players also get a Renderer and a ParticleSystem, unlike the menu players.
        GameObject player1 = LevelPlayer("Player1", "Player", new Vector3(-8f, 0f), KeyCode.W, KeyCode.A, KeyCode.S, KeyCode.D);
        GameObject player2 = LevelPlayer("Player2", "Player2", new Vector3(-6f, 0f), KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.DownArrow, KeyCode.RightArrow);
        player1.AddComponent<DelayMovement>();
        player1.AddComponent<Player1Health>();
        player1.AddComponent<P1StatusEffectManager>();
        player1.AddComponent(scoreP1);
        player2.AddComponent<DelayMovementP2>();
        player2.AddComponent<Player2Health>();
        player2.AddComponent<P2StatusEffectManager>();
        player2.AddComponent(scoreP2);
        GameObject healthbarP1 = new GameObject("HealthbarP1");
        healthbarP1.AddComponent<HealthbarP1>();
        healthbarP1.AddComponent<Slider>();
        GameObject healthbarP2 = new GameObject("HealthbarP2");
        healthbarP2.AddComponent<Healthbar_P2>();
        healthbarP2.AddComponent<Slider>();
        foreach (System.Type counter in counters)
        {
            // Each counter gets its own object, named after its class, with a Text beside it. This
            // lets a Text field of the counter be filled from its own object.
            GameObject text = new GameObject(counter.Name);
            text.AddComponent<Text>();
            text.AddComponent(counter);
        }

        // Wall and Finish have non-trigger colliders, as players do. A touch between them
        // therefore arrives as OnCollisionEnter2D, while a leave is not delivered at all.
        Solid(new GameObject("Wall"), "Wall", new Vector3(0f, -4f));
        GameObject station = Solid(new GameObject("Desinfektion"), "Untagged", new Vector3(4f, -4f));
        // The station's scripts share the object with its Animator and Animation, so the
        // own-component lookup fills their fields.
        station.AddComponent<Desinfektion>();
        station.AddComponent<Des_Animation>();
        station.AddComponent<Animator>();
        station.AddComponent<AnimationDes>();
        station.AddComponent<Animation>();
        // pulsRing goes into the shared dictionary, so any script with a field of that name gets
        // this clip.
        given["pulsRing"] = new AnimationClip { name = "pulsRing" };
        Solid(new GameObject("Finish"), "Finish", new Vector3(8f, -4f));
        new GameObject("DoorRechts").AddComponent<Animator>();
        new GameObject("DoorLinks").AddComponent<Animator>();
        GameObject endScreenTimer = EndScreen("EndScreenTimer");

        GameObject pauseMenu = new GameObject("PauseMenu");
        pauseMenu.AddComponent<PauseMenu>();
        pauseMenu.AddComponent<Pause_Buttons>();
        pauseMenu.AddComponent<Restart>();
        Hidden("PauseMenuUI");
        Hidden("Steuerung");
        Hidden("Audio");

        // Each player's dictionary copies the shared one and adds its own arrow, end screen and
        // spawn point. For Player2, the keys EndScreen2 and EndScreenP2 both hold the same object.
        Dictionary<string, object> givenP1 = new Dictionary<string, object>(given)
        {
            ["pfeil"] = new GameObject("PfeilP1"),
            ["EndScreen"] = EndScreen("EndScreenP1"),
            ["spawnPointP1"] = At(new GameObject("SpawnP1"), player1.transform.position).transform,
        };
        GameObject endScreenP2 = EndScreen("EndScreenP2");
        Dictionary<string, object> givenP2 = new Dictionary<string, object>(given)
        {
            ["pfeil"] = new GameObject("PfeilP2"),
            ["EndScreen2"] = endScreenP2,
            ["EndScreenP2"] = endScreenP2,
            ["spawnPointP2"] = At(new GameObject("SpawnP2"), player2.transform.position).transform,
        };
        // GameManager is wired first with only EndScreen given, so that field gets the timer's
        // screen. The loop below then skips it because it is no longer null.
        Wire(gameManager, new Dictionary<string, object> { ["EndScreen"] = endScreenTimer });
        // ToArray takes a snapshot because Lookup may add objects while wiring; objects added this
        // way are not wired themselves.
        foreach (GameObject gameObject in Host.objects.ToArray())
        {
            Wire(gameObject, gameObject == player1 ? givenP1 : gameObject == player2 ? givenP2 : given);
        }
    }

    /// <summary>
    /// Fills each empty public field of the scripts that holds an object, as the inspector would:
    /// with what is given under its name, else this object's own component of that type, else the
    /// object named like the field, else that script on another object of the scene, else a new
    /// object named after the field (a UI part made so starts hidden).
    /// </summary>
    static void Wire(GameObject gameObject, Dictionary<string, object> given)
    {
        foreach (MonoBehaviour component in gameObject.GetComponents<MonoBehaviour>())
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Value-type fields box to non-null and are always skipped, so only null
                // references are filled. Values already set, such as levelAnimation, are kept.
                if (field.GetValue(component) != null)
                {
                    continue;
                }
                // A given value matches by exact field name and is set even when the field is not
                // of an Object type.
                if (given.TryGetValue(field.Name, out object value))
                {
                    field.SetValue(component, value);
                }
                else if (typeof(Object).IsAssignableFrom(field.FieldType))
                {
                    // Other Object-typed fields go through Lookup. Fields of any other type with
                    // no given value stay null.
                    field.SetValue(component, Lookup(gameObject, field.Name, field.FieldType));
                }
            }
        }
    }

    static Object Lookup(GameObject gameObject, string name, System.Type type)
    {
        // The name match ignores case, so a field endScreen finds an object EndScreen. Among equal
        // names, the first in scene order wins.
        GameObject named = Host.objects.Find(o => string.Equals(o.name, name, System.StringComparison.OrdinalIgnoreCase));
        if (type == typeof(GameObject))
        {
            // A GameObject field takes the named object, active or not, or else a new empty object
            // named after the field.
            return named ?? new GameObject(name);
        }
        // For component types, this object's own component comes first, then that type on the
        // object with the matching name.
        Component found = gameObject.GetComponent(type) ?? named?.GetComponent(type);
        // The scene-wide search is limited to types from Sound's assembly, so engine types such as
        // Text or Animator are never taken from an unrelated object.
        if (found == null && type.Assembly == typeof(Sound).Assembly)
        {
            found = Host.objects.Find(o => o.GetComponent(type) != null)?.GetComponent(type);
        }
        if (found == null)
        {
            // The new component is disabled, and Host.Frame runs Start and Update only for enabled
            // behaviours.
            found = new GameObject(name).AddComponent(type);
            ((Behaviour)found).enabled = false;
        }
        return found;
    }

    static GameObject Hidden(string name)
    {
        GameObject panel = new GameObject(name);
        // Host.Frame gives Awake, Start and Update only to behaviours on active objects, so
        // nothing here runs until the object is opened.
        panel.SetActive(false);
        return panel;
    }

    static GameObject EndScreen(string name)
    {
        GameObject screen = Hidden(name);
        screen.AddComponent<EndScreen>();
        return screen;
    }

    static GameObject At(GameObject gameObject, Vector3 position)
    {
        gameObject.transform.position = position;
        return gameObject;
    }

    static GameObject Solid(GameObject gameObject, string tag, Vector3 position)
    {
        gameObject.tag = tag;
        // The collider is not a trigger, so a contact between two solids is delivered as a
        // collision.
        gameObject.AddComponent<Collider2D>();
        return At(gameObject, position);
    }

    static GameObject Item(GameObject item, string tag, Vector3 position)
    {
        // Items are triggers, so a contact with them arrives on both sides as OnTriggerEnter2D and
        // OnTriggerExit2D.
        Solid(item, tag, position).GetComponent<Collider2D>().isTrigger = true;
        return item;
    }

    static GameObject Player(string name, string tag, Vector3 position, KeyCode up, KeyCode left, KeyCode down, KeyCode right)
    {
        GameObject player = Solid(new GameObject(name), tag, position);
        // The given keys replace the component's W, A, S, D defaults.
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.up = up;
        movement.left = left;
        movement.down = down;
        movement.right = right;
        return player;
    }

    static GameObject LevelPlayer(string name, string tag, Vector3 position, KeyCode up, KeyCode left, KeyCode down, KeyCode right)
    {
        GameObject player = Player(name, tag, position, up, left, down, right);
        player.AddComponent<Renderer>();
        player.AddComponent<ParticleSystem>();
        return player;
    }

    // A level platform: its tag, a trigger and an animator that runs only while a player waits on it.
    static Animator Platform(int level)
    {
        // Platform n stands at x = 4n, y = 4: at 4, 8 and 12 for levels 1 to 3.
        GameObject platform = Item(new GameObject("LevelPlatform" + level), "LevelPlatform" + level, new Vector3(4f * level, 4f));
        Animator animation = platform.AddComponent<Animator>();
        animation.enabled = false;
        return animation;
    }
}
