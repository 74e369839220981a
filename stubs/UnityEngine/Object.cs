// A plain stand-in for the Unity engine that lets the game's scripts run; it is not the engine.
// Objects, components and the behaviours whose methods the host calls by name.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.destroyed.Add((GameObject)obj);
        }

        /// <summary>
        /// An active copy of the object, with copies of its components, in the scene at that place.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.CopyTo(copy));
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Host.objects)
            {
                T found = gameObject.activeSelf ? gameObject.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object belongs to the scene that is loaded now.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(System.Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the method of that name on every behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                Host.Call(behaviour, methodName);
            }
        }

        /// <summary>
        /// Sees active objects only.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.Find(gameObject => gameObject.activeSelf && gameObject.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal virtual Component CopyTo(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Awake, Start, Update and the contact methods are found by name, private or public.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Run((IEnumerator)method.Invoke(this, null), methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Run(routine, null);
        }

        /// <summary>
        /// Stops only the coroutines that were started by that name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            Host.coroutines.ForEach(coroutine => coroutine.stopped |= coroutine.owner == this && coroutine.name == methodName);
        }

        /// <summary>
        /// Stops only that very enumerator.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Host.coroutines.ForEach(coroutine => coroutine.stopped |= coroutine.routine == routine);
        }

        Coroutine Run(IEnumerator routine, string name)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine, name = name };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal override Component CopyTo(GameObject copy)
        {
            MonoBehaviour behaviour = (MonoBehaviour)base.CopyTo(copy);
            behaviour.awoken = false;
            behaviour.started = false;
            return behaviour;
        }
    }

    /// <summary>
    /// Resumes after one frame, or once the game time of a WaitForSeconds has passed.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool stopped;
        int frame;
        double resumeAt;

        internal bool ready => !stopped && Host.frame > frame && Host.gameTime >= resumeAt - 1e-6;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                stopped = true;
                return;
            }
            frame = Host.frame;
            resumeAt = routine.Current is WaitForSeconds wait ? Host.gameTime + wait.seconds : 0;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
