/*
 * Drives the game from a text script on standard input. Main registers the scenes, loads build
 * index 0, and splits each line into words for Run. Run picks a command by its first word and its
 * argument count, and checks arguments through Seconds, Key and Active, which print a message and
 * return false on bad input. It then acts through Host and runs frames of 1/60 s. Show and
 * Describe print the scene's state. Everything shares Host's static state, so Scenes.Register must
 * run before Host.Load.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It loads the first scene and reads one command a line from
/// standard input until the input ends or the game quits.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame at 60 frames per second, about 0.0167 s. Every single-step command runs exactly
    /// one frame of this length.
    /// </summary>
    const float frameLength = 1f / 60f;

    public static void Main()
    {
        // Register must come first: it resets Host and fills the scene list that Load indexes.
        Scenes.Register();
        Host.Load(0);
        string line;
        // Reading stops at the end of input or once Application.Quit has set quitRequested. The
        // quit check comes first, so no line is read after quitting.
        while (!Host.quitRequested && (line = System.Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped, so scripts can carry comments.
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                // RemoveEmptyEntries treats runs of spaces as one separator. Because the line is
                // trimmed and non-empty, words[0] always exists.
                Run(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
            }
        }
    }

    static void Run(string[] words)
    {
        float seconds;
        KeyCode key;
        GameObject a;
        GameObject b;
        // The label joins the command with its argument count, so a wrong count falls to default.
        // For example, "hold W 0.5" becomes "hold 2", while "hold W" becomes "hold 1" and is
        // reported as unknown.
        switch (words[0] + " " + (words.Length - 1))
        {
            case "wait 1":
                if (Seconds(words[1], out seconds))
                {
                    Wait(seconds);
                }
                break;
            case "press 1":
                // A press lasts a single frame: the key goes down and is released after that
                // frame.
                if (Key(words[1], out key))
                {
                    Hold(key, frameLength);
                }
                break;
            case "hold 2":
                if (Key(words[1], out key) && Seconds(words[2], out seconds))
                {
                    Hold(key, seconds);
                }
                break;
            case "touch 2":
            case "leave 2":
                // Both names must resolve to active objects. The contact is only queued, and the
                // one frame run below delivers it to both sides.
                if (Active(words[1], out a) && Active(words[2], out b))
                {
                    if (words[0] == "touch")
                    {
                        Host.Touch(a, b);
                    }
                    else
                    {
                        Host.Leave(a, b);
                    }
                    Host.Frame(frameLength);
                }
                break;
            case "click 2":
            case "click 3":
                // With three arguments the last is handed to a one-parameter method; with two it
                // is null.
                if (Active(words[1], out a))
                {
                    Click(a, words[2], words.Length == 4 ? words[3] : null);
                }
                break;
            case "open 1":
            case "close 1":
                // This searches Host.objects, not GameObject.Find, so an inactive object can be
                // found and opened.
                a = Host.objects.Find(o => o.name == words[1]);
                if (a == null)
                {
                    System.Console.WriteLine("no object " + words[1]);
                    break;
                }
                a.SetActive(words[0] == "open");
                // The frame after activation lets the object's scripts receive Awake and Start.
                Host.Frame(frameLength);
                break;
            case "show 0":
                Show();
                break;
            default:
                System.Console.WriteLine("unknown command: " + string.Join(' ', words));
                break;
        }
    }

    /// <summary>
    /// Runs frames of 1/60 s for that much real time.
    /// </summary>
    public static void Wait(float seconds)
    {
        // The frame count is rounded. For example, 0.5 s gives 30 frames, 0.01 s gives 1 (0.6
        // rounds up), and 0 gives none. A quit request ends the loop early.
        for (int i = (int)System.Math.Round(seconds / frameLength); i > 0 && !Host.quitRequested; i--)
        {
            Host.Frame(frameLength);
        }
    }

    /// <summary>
    /// The key goes down, is held while frames run for that long, then released.
    /// </summary>
    public static void Hold(KeyCode key, float seconds)
    {
        Host.Press(key);
        // At least one frame, so even 0 seconds holds the key for a frame. keysDown is cleared
        // after the first frame, so only that frame sees the key as newly pressed.
        Wait(System.Math.Max(seconds, frameLength));
        Host.Release(key);
    }

    /// <summary>
    /// A UI button wired to that public method of a script on the object, then one frame.
    /// </summary>
    public static void Click(GameObject target, string method, string argument)
    {
        // The first script on the object with a public method of that name is invoked; later
        // scripts are not tried.
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo found = behaviour.GetType().GetMethod(method);
            if (found != null)
            {
                // A one-parameter method receives argument; other methods are called without
                // arguments. DoNotWrapExceptions lets the method's own exception surface
                // unwrapped.
                found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 1 ? new object[] { argument } : null, null);
                Host.Frame(frameLength);
                return;
            }
        }
        System.Console.WriteLine(target.name + " has no method " + method);
    }

    static bool Seconds(string word, out float seconds)
    {
        // Invariant culture keeps "." as the decimal separator on any locale. Negative values are
        // refused.
        bool number = float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;
        if (!number)
        {
            System.Console.WriteLine("not a number of seconds: " + word);
        }
        return number;
    }

    static bool Key(string word, out KeyCode key)
    {
        // Enum.TryParse also accepts numbers. IsDefined rejects undefined ones, and the digit
        // check rejects defined ones such as "4", so only names pass. Parsing is case-sensitive,
        // so "w" fails.
        bool known = System.Enum.TryParse(word, out key) && System.Enum.IsDefined(key) && !char.IsDigit(word[0]);
        if (!known)
        {
            System.Console.WriteLine("unknown key: " + word);
        }
        return known;
    }

    static bool Active(string name, out GameObject found)
    {
        found = GameObject.Find(name);
        if (found == null)
        {
            // Unlike open and close, a name found only among inactive objects is reported here as
            // missing.
            System.Console.WriteLine("no active object " + name);
        }
        return found != null;
    }

    /// <summary>
    /// The scene, timeScale, and for every active object its position and what its components hold.
    /// </summary>
    static void Show()
    {
        // Printed with invariant culture, for example "scene Level1, timeScale 1".
        System.Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (GameObject gameObject in Host.objects)
        {
            if (!gameObject.activeSelf)
            {
                continue;
            }
            List<string> parts = new List<string>();
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                // Describe returns null for component kinds it does not list; those are dropped.
                // An object with none prints only its name and position.
                string part = Describe(component);
                if (part != null)
                {
                    parts.Add(part);
                }
            }
            // The position uses Vector3's two-decimal format, giving for example "Player1 (-8.00,
            // 0.00, 0.00): Renderer on".
            System.Console.WriteLine(gameObject.name + " " + gameObject.transform.position + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
        }
    }

    static string Describe(Component component)
    {
        // The first matching case wins, so each type is described by the earliest case it fits.
        switch (component)
        {
            case Text text:
                return "Text \"" + text.text + "\" " + OnOff(text.enabled);
            case TextMeshProUGUI text:
                return "TextMeshProUGUI \"" + text.text + "\"";
            case Slider slider:
                return "Slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
            case Image image:
                return "Image " + OnOff(image.enabled);
            case SVGImage image:
                return "SVGImage " + OnOff(image.enabled);
            case Renderer renderer:
                return "Renderer " + OnOff(renderer.enabled);
            case Animator animator:
                // stateName stays null until Animator.Play sets it, so an animator that has not
                // played shows no "at" part.
                return "Animator " + OnOff(animator.enabled) + (animator.stateName != null ? " at " + animator.stateName : "");
            case AudioSource source:
                // A missing clip yields null, which concatenation turns into nothing, giving
                // "AudioSource  stopped".
                return "AudioSource " + source.clip?.name + " " + Playing(source.isPlaying);
            case Animation animation:
                return "Animation " + animation.clip?.name + " " + Playing(animation.isPlaying);
            case ParticleSystem particles:
                return "ParticleSystem " + Playing(particles.isPlaying);
            // Only scripts from the same assembly as Sound are expanded into their type name and
            // public fields.
            case MonoBehaviour script when script.GetType().Assembly == typeof(Sound).Assembly:
                List<string> fields = new List<string> { script.GetType().Name };
                foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(script);
                    // Other field types, such as KeyCode or object references, are skipped. A null
                    // string fails the test and is skipped too. For example, a float field speed
                    // of 5 prints as speed=5.
                    if (value is int || value is float || value is bool || value is string)
                    {
                        fields.Add(field.Name + "=" + System.Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                }
                return string.Join(" ", fields);
            default:
                return null;
        }
    }

    static string OnOff(bool enabled)
    {
        return enabled ? "on" : "off";
    }

    static string Playing(bool playing)
    {
        return playing ? "playing" : "stopped";
    }
}
