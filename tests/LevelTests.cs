/*
 * Drives the three shopping levels, build indexes 4 to 6, through Play and Program and checks what
 * their scripts show and do: the frozen start with the shopping list, the countdown timer, item
 * counters with their frames and plus signs, the doors and arrows once a list is complete, the
 * finish, the wall infection and its drain, the disinfection station, and death with respawn. List
 * gives each player's items per level, and Collect, Health, Draining and Infected turn a player
 * number or a list into touches and reads on named objects. Each test begins with Play.Start, so
 * counts and shared statics start fresh.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// A player's list in a level (build index 4 to 6): item tag, target and the counter text that
    /// the code counts down for it.
    /// </summary>
    static (string tag, int target, string counter)[] List(int level, int player)
    {
        // The key joins level and player, so level 5 with player 2 gives 52; the counter names the
        // Text object that shows how many of that item are still to get.
        switch (level * 10 + player)
        {
            case 41:
                return new[] { ("Mehl", 2, "MehlCount_LvL1"), ("Toilettenpapier", 1, "PapierCount_LvL1") };
            case 42:
                return new[] { ("Mehl", 1, "MehlCountP2_LVL1"), ("Milch", 2, "MilchCount_LvL1") };
            case 51:
                return new[] { ("Bier", 1, "BierCount_LvL2"), ("Mehl", 1, "MehlCount_LvL2"), ("Milch", 2, "MilchCount_LvL2"), ("Wein", 1, "WeinCount_LvL2") };
            case 52:
                return new[] { ("Mehl", 2, "MehlCount_LvL2_P2"), ("Milch", 1, "MilchCount_LvL2_P2"), ("Wein", 1, "WeinCount_LvL2_P2"), ("Toilettenpapier", 1, "PapierCount_LvL2") };
            case 61:
                return new[] { ("Milch", 1, "MilchCount_LvL3"), ("Wein", 3, "WeinCount_LvL3"), ("Bier", 2, "BierCount_LvL3") };
            // Every other key lands here, which is meant for 62, level 6 with player 2.
            default:
                return new[] { ("Mehl", 2, "MehlCount_LvL3_P2"), ("Milch", 1, "MilchCount_LvL3_P2"), ("Toilettenpapier", 3, "PapierCount_LvL3_P2") };
        }
    }

    /// <summary>
    /// Each of the three levels with each of the two players, six cases in all.
    /// </summary>
    public static readonly TheoryData<int, int> LevelsAndPlayers = new TheoryData<int, int> { { 4, 1 }, { 4, 2 }, { 5, 1 }, { 5, 2 }, { 6, 1 }, { 6, 2 } };

    static string Stem(string tag)
    {
        // Only Toilettenpapier is shortened, so its frame and image names read Papier, as in
        // gruenerRahmenPapierP1; every other tag is used as it stands.
        return tag == "Toilettenpapier" ? "Papier" : tag;
    }

    static void Collect(string player, params (string tag, int target, string counter)[] list)
    {
        // Items are named by tag and a number from 1, so ("Mehl", 2, ...) touches Mehl1 and then
        // Mehl2; the counter is not used here.
        foreach ((string tag, int target, string counter) in list)
        {
            for (int i = 1; i <= target; i++)
            {
                Play.Touch(player, tag + i);
            }
        }
    }

    static float Health(int player)
    {
        // Any number other than 1 reads the second player's fields, which carry their own names.
        return player == 1 ? Play.Get<Player1Health>("Player1").currentHealth : Play.Get<Player2Health>("Player2").currentHealthP2;
    }

    static bool Draining(int player)
    {
        return player == 1 ? Play.Get<P1StatusEffectManager>("Player1").canTakeDamage : Play.Get<P2StatusEffectManager>("Player2").canTakeDamageP2;
    }

    static bool Infected(int player)
    {
        return player == 1 ? Play.Get<P1StatusEffectManager>("Player1").P1infiziert : Play.Get<P2StatusEffectManager>("Player2").P2infiziert;
    }

    static void HoldBoth(float seconds)
    {
        // Both keys go down before the wait so the two players move over the same span.
        Host.Press(KeyCode.D);
        Host.Press(KeyCode.RightArrow);
        Program.Wait(seconds);
        Host.Release(KeyCode.D);
        Host.Release(KeyCode.RightArrow);
    }

    [Fact]
    public void ALevelStartsFrozenWithTheShoppingListAndThePlayersWaitOneMoreSecond()
    {
        Play.Start(4);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Find("Einkaufslisten").activeSelf);
        // At 2.9 s the list still shows and time is still stopped; by 3.1 s time runs and the list
        // is hidden.
        Program.Wait(2.9f);
        Assert.Equal(0f, Time.timeScale);
        Program.Wait(0.2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Find("Einkaufslisten").activeSelf);

        // The first 0.8 s hold falls inside the extra second, so both players are expected at
        // their start x of -8 and -6; after 0.3 s more, a 0.2 s hold is expected to move each one
        // unit along x.
        HoldBoth(0.8f);
        Assert.Equal("(-8.00, 0.00, 0.00)", Play.Find("Player1").transform.position.ToString());
        Assert.Equal("(-6.00, 0.00, 0.00)", Play.Find("Player2").transform.position.ToString());
        Program.Wait(0.3f);
        HoldBoth(0.2f);
        Assert.Equal("(-7.00, 0.00, 0.00)", Play.Find("Player1").transform.position.ToString());
        Assert.Equal("(-5.00, 0.00, 0.00)", Play.Find("Player2").transform.position.ToString());
    }

    [Fact]
    public void RestartReloadsTheLevelByItsBuildIndexFrozenUntilTheListHasShown()
    {
        Play.Start(5);
        Program.Wait(4f);
        // Mehl1 is picked up and so removed before the restart, so finding it again shows the
        // scene was built anew.
        Play.Touch("Player1", "Mehl1");
        Play.Click("PauseMenu", "RestartLevel");
        // A short wait lets the requested load happen; the level comes back frozen with the list
        // showing, like a fresh start.
        Program.Wait(0.1f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Play.Find("Mehl1"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Find("Einkaufslisten").activeSelf);
        Program.Wait(3f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(4, "01:00", "00:30", 60f)]
    [InlineData(5, "01:15", "00:45", 75f)]
    [InlineData(6, "01:30", "01:00", 90f)]
    public void TheTimerCountsDownAndShowsTheTimeUpScreenAtZero(int level, string start, string half, float seconds)
    {
        Play.Start(level);
        TextMeshProUGUI counter = Play.Get<TextMeshProUGUI>("TimeCounter");
        Assert.Equal(start, counter.text);
        // The list's 3 s come first; for level 4, 30.5 s of counting leaves 29.5 s, expected to
        // show as 00:30.
        Program.Wait(3f + 30.5f);
        Assert.Equal(half, counter.text);
        // Waiting seconds minus 31 brings the clock to 0.5 s before zero (level 4: 30.5 + 29 =
        // 59.5 of 60), so nothing has ended yet; one more second passes zero.
        Program.Wait(seconds - 31f);
        Assert.False(Play.Find("EndScreenTimer").activeSelf);
        Assert.False(Play.Playing("Death"));
        Program.Wait(1f);
        Assert.True(Play.Find("EndScreenTimer").activeSelf);
        Assert.True(Play.Playing("Death"));
    }

    [Theory]
    [MemberData(nameof(LevelsAndPlayers))]
    public void AnItemCountsForThePlayerWithAFrameAtTheTargetAndAPlusPastIt(int level, int player)
    {
        Play.Start(level);
        string name = "Player" + player;
        foreach ((string tag, int target, string counter) in List(level, player))
        {
            string stem = Stem(tag);
            // One item past the target is taken too. For Mehl in level 4, player 1 (target 2):
            // Mehl1 shows 1 with no frame, Mehl2 shows 0 with the green frame, and Mehl3 shows -1
            // with the frame and the plus sign.
            for (int i = 1; i <= target + 1; i++)
            {
                Play.Touch(name, tag + i);
                // Play.Find also sees inactive objects, so null here means the touched item was
                // removed, not just hidden.
                Assert.Null(Play.Find(tag + i));
                Assert.Equal((target - i).ToString(), Play.Get<Text>(counter).text);
                Assert.Equal(i >= target, Play.Get<Image>("gruenerRahmen" + stem + "P" + player).enabled);
                Assert.Equal(i > target, Play.Get<Text>("plus" + stem + "P" + player).enabled);
            }
            // The item's picture goes by the lower-case stem, with P2 added for the second player,
            // as in papierImageP2.
            Assert.True(Play.Get<SVGImage>(stem.ToLower() + "Image" + (player == 2 ? "P2" : "")).enabled);
        }
        // The pick-up sound is per player, and the other player's must stay silent.
        Assert.True(Play.Playing(player == 1 ? "pickingUp" : "P2_pickingUp"));
        Assert.False(Play.Playing(player == 1 ? "P2_pickingUp" : "pickingUp"));
    }

    [Theory]
    [MemberData(nameof(LevelsAndPlayers))]
    public void TheWholeListOpensTheDoorsAndShowsThePlayersArrow(int level, int player)
    {
        Play.Start(level);
        string name = "Player" + player;
        (string tag, int target, string counter)[] list = List(level, player);
        (string last, int lastTarget, string lastCounter) = list[^1];
        // Every entry but the last is taken in full and the last one lacks one item; for level 4,
        // player 1 that is Mehl1 and Mehl2, then no Toilettenpapier at all.
        Collect(name, list[..^1]);
        Collect(name, (last, lastTarget - 1, lastCounter));
        Assert.False(Play.Get<Animator>("DoorRechts").enabled);
        Assert.False(Play.Find("PfeilP" + player).activeSelf);

        // The held-back item completes the list: both doors animate and only this player's arrow
        // shows, since 3 - player names the other player.
        Play.Touch(name, last + lastTarget);
        Assert.True(Play.Get<Animator>("DoorRechts").enabled);
        Assert.True(Play.Get<Animator>("DoorLinks").enabled);
        Assert.True(Play.Find("PfeilP" + player).activeSelf);
        Assert.False(Play.Find("PfeilP" + (3 - player)).activeSelf);
        // The door sound is expected only from level 5 on.
        Assert.Equal(level > 4, Play.Playing("door"));
    }

    [Theory]
    [MemberData(nameof(LevelsAndPlayers))]
    public void FinishWithTheWholeListAndNoDrainStopsTheTimerAndShowsTheEndScreen(int level, int player)
    {
        Play.Start(level);
        // Waiting past the 3 s start lets the timer run before the finish is tried.
        Program.Wait(3.1f);
        string name = "Player" + player;
        GameObject endScreen = Play.Find("EndScreenP" + player);
        // The first script on GameManager is taken as the timer, and its public timerIsRunning
        // field is read by reflection.
        MonoBehaviour timer = Play.Find("GameManager").GetComponents<MonoBehaviour>()[0];
        // Reaching the finish with an unfinished list must do nothing.
        Play.Touch(name, "Finish");
        Assert.False(endScreen.activeSelf);

        Collect(name, List(level, player));
        // The wall starts the drain, so even with the whole list the finish still does nothing and
        // the timer keeps running.
        Play.Touch(name, "Wall");
        Play.Touch(name, "Finish");
        Assert.False(endScreen.activeSelf);
        Assert.True((bool)timer.GetType().GetField("timerIsRunning").GetValue(timer));

        // Once disinfected the finish works: only this player's end screen shows, the timer stops
        // and the Lachen, Konfetti and Korken sounds play.
        Play.Touch(name, "Desinfektion");
        Play.Touch(name, "Finish");
        Assert.True(endScreen.activeSelf);
        Assert.False(Play.Find("EndScreenP" + (3 - player)).activeSelf);
        Assert.False((bool)timer.GetType().GetField("timerIsRunning").GetValue(timer));
        Assert.True(Play.Playing("Lachen") && Play.Playing("Konfetti") && Play.Playing("Korken"));
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(2, 1)]
    public void AWallStartsTheDrainAndOnlyAWallInfectedPlayerPassesItOn(int infected, int other)
    {
        Play.Start(4);
        Program.Wait(3.1f);
        string a = "Player" + infected;
        string b = "Player" + other;
        Animator station = Play.Get<Animator>("Desinfektion");
        // Contact before anyone has hit the wall passes nothing on, and the station's animator
        // stays off.
        Play.Touch(b, a);
        Assert.False(Draining(infected) || Draining(other) || station.enabled);

        // The wall both infects and drains, starts that player's particles and cough, and turns
        // the station's animator on.
        Play.Touch(a, "Wall");
        Assert.True(Draining(infected) && Infected(infected));
        Assert.True(Play.Get<ParticleSystem>(a).isPlaying);
        Assert.True(Play.Playing("Husten"));
        Assert.True(station.enabled);
        Program.Wait(2f);
        // After 2 s of drain health is expected near 13, the range allowing for frame steps, and
        // the health bar slider must match it exactly.
        Assert.InRange(Health(infected), 12.9f, 13.1f);
        Assert.Equal(Health(infected), Play.Get<Slider>("HealthbarP" + infected).value);

        // Contact with the infected player drains the other one without marking it infected.
        Play.Touch(b, a);
        Assert.True(Draining(other));
        Assert.False(Infected(other));
        Assert.True(Play.Get<ParticleSystem>(b).isPlaying);

        // After a is cured, contact with b, who drains but is not infected, must not start a's
        // drain again.
        Play.Touch(a, "Desinfektion");
        Play.Touch(b, a);
        Assert.False(Draining(infected));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void TheStationCuresThePlayerAndPlaysItsPulsRing(int player)
    {
        Play.Start(4);
        // The station's pulsRing clip already plays during the frozen start, before time runs.
        Animation ring = Play.Get<Animation>("Desinfektion");
        Assert.Equal("pulsRing", ring.clip.name);
        Assert.True(ring.isPlaying);
        Program.Wait(3.1f);
        string name = "Player" + player;
        // A second of drain lowers health so that the cure's return to 15 can be seen.
        Play.Touch(name, "Wall");
        Program.Wait(1f);

        Play.Touch(name, "Desinfektion");
        Assert.Equal(15f, Health(player));
        Assert.True(Play.Playing("Desinfektion"));
        Assert.False(Draining(player) || Infected(player));
        Assert.False(Play.Get<ParticleSystem>(name).isPlaying);
        // A second later health is still 15, so the drain has stopped, and the station's animator
        // is off again.
        Program.Wait(1f);
        Assert.Equal(15f, Health(player));
        Assert.False(Play.Get<Animator>("Desinfektion").enabled);
    }

    [Theory]
    [MemberData(nameof(LevelsAndPlayers))]
    public void AtZeroHealthThePlayerDropsItsItemsLosesItsListAndRespawns(int level, int player)
    {
        Play.Start(level);
        // 4.2 s passes the frozen list and the extra second, so the players can move.
        Program.Wait(4.2f);
        string name = "Player" + player;
        (string tag, int target, string counter) others = List(level, 3 - player)[0];
        Play.Touch("Player" + (3 - player), others.tag + "4");
        Collect(name, List(level, player));
        Program.Hold(player == 1 ? KeyCode.D : KeyCode.RightArrow, 0.4f);
        Play.Touch(name, "Wall");
        // 15.3 s of drain is expected to use up the full 15 health.
        Program.Wait(15.3f);

        Assert.True(Play.Playing("Death"));
        Assert.False(Play.Get<Renderer>(name).enabled);
        Assert.Equal(15f, Health(player));
        // After dying, health is back at 15 and the collected flag is cleared, read from the
        // player's last script.
        Assert.False((bool)Play.Score(name, "isCollectedP" + player));
        foreach ((string tag, int target, string counter) in List(level, player))
        {
            // Dropped items are clones named like Mehl(Clone); there must be one per collected
            // item, each at a different place, and every place must be one of the three spawn
            // points for that tag.
            string[] drops = Host.objects.Where(o => o.name == tag + "(Clone)").Select(o => o.transform.position.ToString()).ToArray();
            string[] spawns = Enumerable.Range(1, 3).Select(i => Play.Find("Spawn" + tag + i).transform.position.ToString()).ToArray();
            Assert.Equal(target, drops.Distinct().Count());
            Assert.Subset(spawns.ToHashSet(), drops.ToHashSet());
            // The counter is back at the full target, and the frame and picture are off again.
            Assert.Equal(target.ToString(), Play.Get<Text>(counter).text);
            Assert.False(Play.Get<Image>("gruenerRahmen" + Stem(tag) + "P" + player).enabled);
            Assert.False(Play.Get<SVGImage>(Stem(tag).ToLower() + "Image" + (player == 2 ? "P2" : "")).enabled);
        }
        // The other player's count is left as it was by this death.
        Assert.Equal((others.target - 1).ToString(), Play.Get<Text>(others.counter).text);

        // Two more seconds bring the player back, visible, at its own SpawnP point.
        Program.Wait(2f);
        Assert.True(Play.Get<Renderer>(name).enabled);
        Assert.Equal(Play.Find("SpawnP" + player).transform.position, Play.Find(name).transform.position);
    }
}
