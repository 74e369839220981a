using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example from a reset engine, with the statics the scripts share set back.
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
        Host.Load(buildIndex);
        Host.Frame(1f / 60f);
    }

    public static GameObject Find(string name)
    {
        return Host.objects.Find(o => o.name == name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }
}
