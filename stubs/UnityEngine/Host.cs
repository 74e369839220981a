// A plain stand-in for the Unity engine that lets the game's scripts run; it is not the engine.
// The host side, used by the example and the tests only: scenes in build order, frames, keys,
// contacts, prefabs and the quit request.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// The scenes in build order, each with the code that makes its objects.
        /// </summary>
        public static readonly List<(string name, System.Action build)> scenes = new List<(string, System.Action)>();

        /// <summary>
        /// The objects of the loaded scene, active or not.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static int activeScene = -1;
        public static bool quitRequested;

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly System.Random random = new System.Random();
        internal static int pendingScene = -1;
        internal static int frame;
        internal static double realTime;
        internal static double gameTime;
        static readonly List<(GameObject a, GameObject b, bool meet)> contacts = new List<(GameObject, GameObject, bool)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Reset()
        {
            scenes.Clear();
            Unload();
            activeScene = -1;
            quitRequested = false;
            keysDown.Clear();
            keysHeld.Clear();
            frame = 0;
            realTime = 0;
            gameTime = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
        }

        /// <summary>
        /// Every object of the old scene goes, and the new scene's objects are made.
        /// </summary>
        public static void Load(int buildIndex)
        {
            Unload();
            activeScene = buildIndex;
            scenes[buildIndex].build();
        }

        /// <summary>
        /// An object outside the scene, as a prefab asset is in Unity.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
            keysHeld.Add(key);
        }

        public static void Release(KeyCode key)
        {
            keysHeld.Remove(key);
        }

        /// <summary>
        /// The two objects meet; the next frame delivers it.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add((a, b, true));
        }

        public static void Leave(GameObject a, GameObject b)
        {
            contacts.Add((a, b, false));
        }

        public static void Frame(float seconds)
        {
            frame++;
            realTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach ((GameObject a, GameObject b, bool meet) in contacts.ToArray())
            {
                Deliver(a, b, meet);
                Deliver(b, a, meet);
            }
            contacts.Clear();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.enabled && behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.ready && coroutine.owner.gameObject.activeSelf)
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.stopped || destroyed.Contains(coroutine.owner.gameObject));
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            keysDown.Clear();
            if (pendingScene >= 0)
            {
                int next = pendingScene;
                pendingScene = -1;
                Load(next);
            }
        }

        /// <summary>
        /// Calls the method of that name, private or public, if the behaviour has one.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string name, params object[] arguments)
        {
            System.Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            if (method != null && method.GetParameters().Length == arguments.Length)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    behaviours.AddRange(gameObject.GetComponents<MonoBehaviour>());
                }
            }
            return behaviours;
        }

        /// <summary>
        /// A trigger on either side makes it a trigger contact, else a collision; parting only
        /// reaches triggers.
        /// </summary>
        static void Deliver(GameObject target, GameObject other, bool meet)
        {
            Collider2D own = target.GetComponent<Collider2D>();
            Collider2D theirs = other.GetComponent<Collider2D>();
            if (own == null || theirs == null || !target.activeSelf)
            {
                return;
            }
            bool trigger = own.isTrigger || theirs.isTrigger;
            foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
            {
                if (trigger)
                {
                    Call(behaviour, meet ? "OnTriggerEnter2D" : "OnTriggerExit2D", theirs);
                }
                else if (meet)
                {
                    Call(behaviour, "OnCollisionEnter2D", new Collision2D(other));
                }
            }
        }

        static void Unload()
        {
            objects.Clear();
            coroutines.Clear();
            contacts.Clear();
            destroyed.Clear();
            pendingScene = -1;
        }
    }
}
