using UnityEngine;

/// <summary>
/// Holds the game's sounds; each gets its own AudioSource on this object at Awake, and the
/// scripts play and stop them by name.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        Sound s = FindSound(name);
        if (s != null)
        {
            s.source.Play();
        }
    }

    public void StopPlaying(string name)
    {
        Sound s = FindSound(name);
        if (s != null)
        {
            s.source.Stop();
        }
    }

    // A name that is not in the list only logs a warning.
    Sound FindSound(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound " + name + " not found");
        }
        return s;
    }
}
