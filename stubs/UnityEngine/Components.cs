// A plain stand-in for the Unity engine that lets the game's scripts run; it is not the engine.
// No renderer, physics or audio output: each component only remembers its state.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    /// <summary>
    /// Remembers the state that Play set.
    /// </summary>
    public class Animator : Behaviour
    {
        public string stateName { get; private set; }
        public float normalizedTime { get; private set; }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName;
            this.normalizedTime = normalizedTime;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
