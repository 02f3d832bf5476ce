// The player loop of the Unity stand-in, the one piece that the host (example/) drives: the scenes
// in build order, each with the code that builds it, and frames run one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invocation
        {
            public MonoBehaviour script;
            public string method;
            public double due;
        }

        /// <summary>
        /// The scenes in build order: each one's name and the code that builds it.
        /// </summary>
        public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        /// <summary>
        /// Every GameObject not destroyed yet, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quit;
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int sceneToLoad = -1;
        /// <summary>
        /// Scaled time, summed in double. An invoke fires once it is due to within 10 µs, the rounding
        /// of its delay, a float.
        /// </summary>
        internal static double clock;

        /// <summary>
        /// Destroys every object not kept across loads, builds the scene and wakes its active scripts.
        /// </summary>
        public static void Load(int index)
        {
            foreach (GameObject gameObject in objects.ToList())
                if (!Kept(gameObject))
                    DestroyNow(gameObject);
            Application.loadedLevel = index;
            sceneToLoad = -1;
            scenes[index].Value();
            foreach (MonoBehaviour script in Scripts())
                if (script.gameObject.activeInHierarchy)
                    Wake(script);
        }

        /// <summary>
        /// Runs one frame of the given length: Start where it is due, Update, the invokes that are due,
        /// then the destroys and the load asked for. Returns whether a scene was loaded.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            // A Start may activate another script, which is then started in the same frame.
            for (List<MonoBehaviour> due; (due = Scripts().FindAll(s => Runs(s) && !s.started)).Count > 0;)
                foreach (MonoBehaviour script in due)
                {
                    Wake(script);
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (MonoBehaviour script in Scripts())
                if (Runs(script) && script.started)
                    Send(script, "Update");
            foreach (Invocation call in invokes.ToList())
                if (!call.script || call.due <= clock + 1e-5)
                {
                    invokes.Remove(call);
                    if (call.script)
                        Send(call.script, call.method);
                }
            foreach (Object obj in toDestroy.ToList())
                DestroyNow(obj);
            toDestroy.Clear();
            if (sceneToLoad < 0)
                return false;
            Load(sceneToLoad);
            return true;
        }

        /// <summary>
        /// Calls a message by name, private or not. What it throws is logged and the loop goes on.
        /// </summary>
        public static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour script)
        {
            return script && script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Wake(MonoBehaviour script)
        {
            if (script.awake)
                return;
            script.awake = true;
            Send(script, "Awake");
        }

        static bool Kept(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return gameObject.kept || (parent != null && Kept(parent.gameObject));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                foreach (Transform child in gameObject.transform.children.ToList())
                    DestroyNow(child.gameObject);
                gameObject.transform.parent = null;
                objects.Remove(gameObject);
            }
            else
                ((Component)obj).gameObject.components.Remove((Component)obj);
        }
    }
}
