// A plain stand-in for the parts of Unity's UI, TextMeshPro and Vector Graphics packages that the
// game's scripts call; it is not those packages.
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
