// Stand-in for the Unity engine, not the engine: only the members that src/ and the example host
// call, and a plain player loop (Start, Update, coroutines, scene switches) so the scripts run as
// a console program. Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object belongs to the scene being built, and goes with it at the next switch.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the named method of this script up to its first yield, as the engine does, and
        /// resumes it after Update once its wait is over.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            PlayerLoop.Step(new PlayerLoop.Routine
            {
                owner = this,
                name = methodName,
                body = (IEnumerator)PlayerLoop.Call(this, methodName)
            });
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.coroutines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's frame loop. The host hands in its build list (scene names by index and what
    /// builds each scene), then calls Frame for each frame while running is true.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double wake;
        }

        /// <summary>
        /// The objects of the current scene, children included, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string[] scenes;
        public static bool running;
        static Action<int> buildScene;
        internal static int pending = -1;
        internal static readonly List<Routine> coroutines = new List<Routine>();
        static double time;

        public static void Start(string[] sceneNames, Action<int> build)
        {
            scenes = sceneNames;
            buildScene = build;
            running = true;
            Application.LoadLevel(0);
        }

        /// <summary>
        /// A scene load asked for in the last frame takes effect first. Then Start runs once on each
        /// active script before its first Update, Update on each active script, then the coroutines
        /// whose wait is over.
        /// </summary>
        public static void Frame(float seconds)
        {
            if (pending >= 0)
            {
                Application.loadedLevel = pending;
                pending = -1;
                objects.Clear();
                coroutines.Clear();
                buildScene(Application.loadedLevel);
            }
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            MonoBehaviour[] scripts = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeInHierarchy))
                Call(script, "Update");
            foreach (Routine routine in coroutines.ToArray())
                if (coroutines.Contains(routine) && time >= routine.wake - 1e-6)
                    Step(routine);
        }

        internal static object Call(MonoBehaviour script, string method)
        {
            MethodInfo found = script.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return found == null ? null : found.Invoke(script, null);
        }

        internal static void Step(Routine routine)
        {
            coroutines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wake = time + (wait == null ? 0 : wait.seconds);
            coroutines.Add(routine);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Takes effect at the start of the next frame, not inside the call.
        /// </summary>
        public static void LoadLevel(int index)
        {
            PlayerLoop.pending = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Array.IndexOf(PlayerLoop.scenes, name));
        }

        public static void Quit()
        {
            PlayerLoop.running = false;
        }

        /// <summary>
        /// No browser here: the URL is written to standard output.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL " + url);
        }
    }

    /// <summary>
    /// Saved as key=value lines in PlayerPrefs.txt in the working directory, read when first used
    /// and written on each SetInt.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> saved;

        static Dictionary<string, int> Saved()
        {
            if (saved == null)
                saved = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            return saved;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Saved().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Saved()[key] = value;
            File.WriteAllLines(file, saved.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            saved = new Dictionary<string, int>();
            File.Delete(file);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>
    /// The player log: standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// No audio device here: nothing is played.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class AudioClip
    {
        public string name;
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class Sprite
    {
        public string name;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
