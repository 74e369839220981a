// A plain stand-in for the Unity engine that lets the game's scripts run; it is not the engine.
// The parts of its UI, TextMeshPro and Vector Graphics packages that the scripts call.
namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps value within [minValue, maxValue]; maxValue is 1 until set.
    /// </summary>
    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        float current;

        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// The scripts name this namespace but call nothing in it.
    /// </summary>
    public class AudioMixer : Object
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

public class SVGImage : UnityEngine.Behaviour
{
}
