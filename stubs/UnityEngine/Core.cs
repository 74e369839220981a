// A plain stand-in for the Unity engine that lets the game's scripts run; it is not the engine.
// Values, time, keys, log and the small helpers that the scripts call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y)
            : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float factor)
        {
            return new Vector3(a.x * factor, a.y * factor, a.z * factor);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>
    /// Game time runs at timeScale; deltaTime is 0 while timeScale is 0.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup => (float)Host.realTime;
    }

    public enum KeyCode
    {
        None, Return, Escape, Space,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow
    }

    /// <summary>
    /// A key is down in the frame it was pressed in, and held until it is released.
    /// </summary>
    public static class Input
    {
        public static bool anyKeyDown => Host.keysDown.Count > 0;

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return Host.keysHeld.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Asks the host to end.
        /// </summary>
        public static void Quit()
        {
            Host.quitRequested = true;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)System.Math.Floor(f);
        }
    }

    public static class Random
    {
        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return Host.random.Next(minInclusive, maxExclusive);
        }
    }

    public sealed class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class HideInInspectorAttribute : System.Attribute
    {
    }
}
