/*
 * Gives every test the same starting state: Start registers the scenes, clears the pause flags and
 * sets each item counter back before loading a build index, and the other members find objects by
 * name, touch them together, press keys, click menu methods and read sounds and script fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example from a reset engine, with the statics the scripts share set back,
/// and reads what the scene holds.
/// </summary>
public static class Play
{
    public static void Start(int buildIndex)
    {
        Scenes.Register();
        MainMenu.GameIsPaused = false;
        PauseMenu.GameIsPaused = false;
        Menu_Steuerung.GameIsPaused = false;
        Pause_Buttons.GameIsPaused = false;
        // These starting amounts are the targets in LevelTests.List, such as 2 for Mehl in level
        // 4, player 1; being static, a count left by one test would otherwise carry into the next.
        MehlCount_LvL1.mehlAmount = 2;
        PapierCount_LvL1.papierAmount = 1;
        MehlCountP2_LVL1.mehlAmountP2 = 1;
        MilchCount_LvL1.milchAmount = 2;
        MehlCount_LvL2.mehlAmount = 1;
        MilchCount_LvL2.milchAmount = 2;
        WeinCount_LvL2.weinAmount = 1;
        BierCount_LvL2.bierAmount = 1;
        MehlCount_LvL2_P2.mehlAmountP2 = 2;
        MilchCount_LvL2_P2.milchAmountP2 = 1;
        WeinCount_LvL2_P2.weinAmountP2 = 1;
        PapierCount_LvL2.papierAmount = 1;
        MilchCount_LvL3.milchAmount = 1;
        WeinCount_LvL3.weinAmount = 3;
        BierCount_LvL3.bierAmount = 2;
        MehlCount_LvL3_P2.mehlAmountP2 = 2;
        MilchCount_LvL3_P2.milchAmountP2 = 1;
        PapierCount_LvL3_P2.papierAmount = 3;
        Host.Load(buildIndex);
        // One 1/60 s frame runs before the test reads the new scene.
        Host.Frame(1f / 60f);
    }

    public static string Scene => Host.scenes[Host.activeScene].name;

    public static GameObject Find(string name)
    {
        // Unlike GameObject.Find this also returns inactive objects, which the tests need to check
        // that panels are hidden.
        return Host.objects.Find(o => o.name == name);
    }

    public static T Get<T>(string name)
    {
        // A name with no object ends in a NullReferenceException.
        return Find(name).GetComponent<T>();
    }

    public static void Touch(string a, string b)
    {
        Host.Touch(Find(a), Find(b));
        // A frame follows each touch so that its effects have run before the caller checks them.
        Host.Frame(1f / 60f);
    }

    public static void Press(KeyCode key)
    {
        Program.Hold(key, 0f);
    }

    public static void Click(string target, string method, string argument = null)
    {
        Program.Click(Find(target), method, argument);
    }

    public static bool Playing(string sound)
    {
        // Looks the sound up by name in the AudioManager's list and reports whether its source
        // plays.
        return System.Array.Find(Get<AudioManager>("AudioManager").sounds, s => s.name == sound).source.isPlaying;
    }

    /// <summary>
    /// A public field of the player's score class, the last script on it.
    /// </summary>
    public static object Score(string player, string field)
    {
        MonoBehaviour score = Find(player).GetComponents<MonoBehaviour>().Last();
        return score.GetType().GetField(field).GetValue(score);
    }
}
