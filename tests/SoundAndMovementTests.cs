/*
 * Checks that each player moves only with its own key while its PlayerMovement is enabled, and
 * that AudioManager starts and stops only the sound it is asked for.
 */
using UnityEngine;
using Xunit;

public class SoundAndMovementTests
{
    [Fact]
    public void PlayersMoveWithTheirOwnKeysOnlyWhileMovementIsEnabled()
    {
        Play.Start(3);
        Transform player1 = Play.Find("Player1").transform;
        Transform player2 = Play.Find("Player2").transform;
        Program.Hold(KeyCode.D, 1f);
        Program.Hold(KeyCode.UpArrow, 1f);
        // Player1 moved only along x and Player2 only along y, so each responded to its own key
        // alone.
        Assert.Equal("(5.00, 0.00, 0.00)", player1.position.ToString());
        Assert.Equal("(2.00, 5.00, 0.00)", player2.position.ToString());

        Play.Get<PlayerMovement>("Player1").enabled = false;
        Program.Hold(KeyCode.D, 1f);
        // Unchanged from before, so holding D does nothing while the component is disabled.
        Assert.Equal("(5.00, 0.00, 0.00)", player1.position.ToString());
    }

    [Fact]
    public void AudioManagerPlaysAndStopsTheNamedSoundOnly()
    {
        Play.Start(4);
        AudioManager audio = Play.Get<AudioManager>("AudioManager");
        AudioSource husten = System.Array.Find(audio.sounds, s => s.name == "Husten").source;
        // The Husten entry's source is the first AudioSource on the AudioManager object.
        Assert.Same(husten, Play.Find("AudioManager").GetComponents<AudioSource>()[0]);
        Assert.Equal("Husten", husten.clip.name);

        audio.Play("Husten");
        Assert.True(husten.isPlaying);
        audio.StopPlaying("Husten");
        Assert.False(husten.isPlaying);

        audio.Play("Niesen");
        // Playing "Niesen" leaves every source on the object silent.
        Assert.DoesNotContain(Play.Find("AudioManager").GetComponents<AudioSource>(), s => s.isPlaying);
    }
}
