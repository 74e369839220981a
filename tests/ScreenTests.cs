/*
 * Drives the scenes outside the levels, and the menus, through Play: the timed loading screen, the
 * any-key title and controls screens, the pause panels of the main menu and the levels, quitting,
 * the back button, the level platforms and the end screens. Most tests start a scene by build
 * index, act by key, click or touch, and check the active scene's name, a panel's activeSelf or
 * Time.timeScale.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    // Escape shows the panel and freezes time; Escape, or Escape and then Resume, hides it again.
    static void PauseAndResume(string menu, string panel)
    {
        Play.Press(KeyCode.Escape);
        Assert.True(Play.Find(panel).activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Play.Press(KeyCode.Escape);
        Assert.False(Play.Find(panel).activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // Escape opens the panel again so that Resume has one to close.
        Play.Press(KeyCode.Escape);
        Play.Click(menu, "Resume");
        Assert.False(Play.Find(panel).activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LoadingOpensTheTitleScreenAfterSixSecondsOfGameTime()
    {
        Play.Start(0);
        // 5.9 s in, the scene is still Loading; 0.2 s more passes the six seconds and the title
        // screen has loaded.
        Program.Wait(5.9f);
        Assert.Equal("Loading", Play.Scene);
        Program.Wait(0.2f);
        Assert.Equal("TitleScreen", Play.Scene);
    }

    [Fact]
    public void AnyKeyOnTheTitleScreenOpensTheControlsOverview()
    {
        Play.Start(1);
        Play.Press(KeyCode.Space);
        Assert.Equal("Steuerung_Übersicht", Play.Scene);
    }

    [Fact]
    public void TheControlsOverviewOpensTheMenuOnAnyKeyOrItsButton()
    {
        Play.Start(2);
        Play.Press(KeyCode.Return);
        Assert.Equal("Menu", Play.Scene);

        // A second Start gives the button a fresh controls scene; the click passes Menu as its
        // argument.
        Play.Start(2);
        Play.Click("Weiter", "LoadMenuScene", "Menu");
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void EscapeShowsTheMainMenuAndFreezesTimeUntilEscapeOrResume()
    {
        Play.Start(3);
        PauseAndResume("MainMenu", "MainMenuUI");
    }

    [Fact]
    public void QuitLogsItsLineAndEndsTheProgram()
    {
        // Console output is captured to check the quit lines, and the finally puts the real writer
        // back even when an assertion fails.
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            Play.Start(3);
            Play.Click("MainMenu", "QuitGame");
            Assert.True(Host.quitRequested);
            Play.Start(4);
            Play.Click("PauseMenu", "QuitGame");
            Assert.True(Host.quitRequested);
        }
        finally
        {
            System.Console.SetOut(console);
        }
        // The main menu's line comes before the pause menu's; carriage returns are removed so the
        // check holds with either line ending.
        Assert.Equal("Quit.\nGame has been quitted.\n", log.ToString().Replace("\r", ""));
    }

    [Theory]
    [InlineData(3, "Menu_Steuerung", "Steuerung", "Audio", "Credits")]
    [InlineData(4, "PauseMenu", "Steuerung", "Audio")]
    public void TheBackButtonClosesTheOpenPanelsAndLetsTimeRun(int scene, string buttons, params string[] panels)
    {
        // After the scene number and button object, the remaining inline values fill panels: three
        // for the menu scene, two for a level.
        Play.Start(scene);
        foreach (string panel in panels)
        {
            Play.Find(panel).SetActive(true);
        }
        // Time is stopped by hand so the check shows that the button sets it back to 1.
        Time.timeScale = 0f;
        Play.Click(buttons, "ResumeESC");
        Assert.All(panels, panel => Assert.False(Play.Find(panel).activeSelf));
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void StayingOnAPlatformOpensItsLevelAndLeavingEarlyResetsTheCount(int level)
    {
        Play.Start(3);
        string platform = "LevelPlatform" + level;
        Animator animator = Play.Get<Animator>(platform);
        Play.Touch("Player1", platform);
        Assert.True(animator.enabled);
        // Leaving after 1 s, short of the needed stay, and waiting 3 s more keeps the menu.
        Program.Wait(1f);
        Host.Leave(Play.Find("Player1"), Play.Find(platform));
        Program.Wait(3f);
        Assert.Equal("Menu", Play.Scene);
        // Player1's scripts: PlayerMovement, then LevelSelection, LevelSelection2, LevelSelection3.
        MonoBehaviour selection = Play.Find("Player1").GetComponents<MonoBehaviour>()[level];
        // The stay count is back at 3, and the platform animation is off and reset to its first
        // state at time 0.
        Assert.Equal(3, selection.GetType().GetField("stayTime").GetValue(selection));
        Assert.False(animator.enabled);
        Assert.Equal(("lvlm_PlatformCircles", 0f), (animator.stateName, animator.normalizedTime));

        // A fresh touch and 2.1 s of staying then load that level.
        Play.Touch("Player1", platform);
        Program.Wait(2.1f);
        Assert.Equal("Level" + level, Play.Scene);
    }

    [Fact]
    public void AnEndScreenOpensTheMenuAfterEightSecondsOrOnAnyKey()
    {
        Play.Start(4);
        Program.Wait(3.1f);
        Play.Find("EndScreenP1").SetActive(true);
        // The level stays until 8 s after the end screen shows, and the menu loads just after.
        Program.Wait(7.9f);
        Assert.Equal("Level1", Play.Scene);
        Program.Wait(0.2f);
        Assert.Equal("Menu", Play.Scene);

        Play.Start(4);
        // The timer's end screen also leaves for the menu on any key.
        Play.Find("EndScreenTimer").SetActive(true);
        Program.Wait(0.1f);
        Play.Press(KeyCode.Space);
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void EscapeInALevelPausesUntilEscapeOrResumeAndLoadMenuOpensTheMenu()
    {
        Play.Start(4);
        // Waiting past the frozen 3 s start makes time run, so the pause can be seen stopping it.
        Program.Wait(3.1f);
        PauseAndResume("PauseMenu", "PauseMenuUI");

        Play.Press(KeyCode.Escape);
        // Leaving through LoadMenu also sets time running again.
        Play.Click("PauseMenu", "LoadMenu");
        Assert.Equal("Menu", Play.Scene);
        Assert.Equal(1f, Time.timeScale);
    }
}
