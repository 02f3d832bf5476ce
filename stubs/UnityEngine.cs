// Stand-in for the Unity engine's core module (UnityEngine), which can't run here. It holds only
// the members that the game's scripts call, with the engine's rules that they rely on; PlayerLoop
// runs it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds. It counts as false when null and once destroyed.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>
        /// Takes effect at the end of the frame, children included. Null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj)
                PlayerLoop.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        /// <summary>
        /// The first component of this type on an active object, in the order the objects were made.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject gameObject in PlayerLoop.objects)
            {
                Component component = gameObject.activeInHierarchy ? gameObject.GetComponent(type) : null;
                if (component)
                    return component;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return (T)FindObjectOfType(typeof(T));
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Sees active objects only, as in the engine.
        /// </summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>
        /// Calls the method by name after time seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { script = this, method = methodName, due = PlayerLoop.clock + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        /// <summary>
        /// The point the fraction t of the way from a to b, with t held in 0 to 1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state last played.
        /// </summary>
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool played;

        /// <summary>
        /// A source that was played is heard only while it is enabled and its object active.
        /// </summary>
        public bool isPlaying { get { return played && enabled && gameObject.activeInHierarchy; } }

        public void Play()
        {
            played = true;
        }

        public void Stop()
        {
            played = false;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// The frame's length times timeScale.
        /// </summary>
        public static float deltaTime;
        /// <summary>
        /// Scaled time since the start.
        /// </summary>
        public static float time;
    }

    public static class Application
    {
        /// <summary>
        /// The build index of the scene loaded last.
        /// </summary>
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= PlayerLoop.scenes.Count)
                Debug.LogError("Scene " + index + " is not in the build");
            else
                PlayerLoop.sceneToLoad = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(PlayerLoop.scenes.FindIndex(scene => scene.Key == name));
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL " + url);
        }

        public static void Quit()
        {
            PlayerLoop.quit = true;
        }
    }

    /// <summary>
    /// Saved values, kept in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
