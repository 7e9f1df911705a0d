// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the start
// call, each doing its real work. It plays the Android player and draws nothing.
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { Android }

    public enum KeyCode { None, Escape }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new(1, 1, 1, 1);
        public static Color cyan => new(0, 1, 1, 1);
        public static Color magenta => new(1, 0, 1, 1);
        public static Color green => new(0, 1, 0, 1);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls methodName once time seconds of game time have passed.
        public void Invoke(string methodName, float time)
        {
            Player.timers.Add((this, methodName, Player.time + time));
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        internal List<Component> components = new();

        // Joins the scene being loaded.
        public GameObject(string name)
        {
            this.name = name;
            Player.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        // Turning an object on calls OnEnable on its scripts at once.
        public void SetActive(bool value)
        {
            var enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
            {
                foreach (var script in components.OfType<MonoBehaviour>())
                {
                    Player.Call(script, "OnEnable");
                }
            }
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public static class Screen
    {
        // -2: the system's own setting.
        public static int sleepTimeout = -2;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        // Set by the host for the frame in which the key goes down.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;

        // There is no browser: prints the address that would open.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Player.Send("OnApplicationQuit");
            Player.running = false;
        }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.json";
        static Dictionary<string, string> prefs = new();

        // Read at each launch.
        internal static void Load()
        {
            prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();
        }

        public static string GetString(string key) => prefs.GetValueOrDefault(key, "");

        public static void SetString(string key, string value) => prefs[key] = value;

        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(prefs));
    }

    // The player: the scenes of the build, the running one and its loop.
    public static class Player
    {
        public static Dictionary<string, Action> scenes = new();
        public static string scene;
        public static bool running;
        internal static List<GameObject> objects = new();
        internal static float time;
        internal static List<(MonoBehaviour, string, float)> timers = new();

        public static void Launch(string firstScene)
        {
            PlayerPrefs.Load();
            running = true;
            Load(firstScene);
            Frame(0);
        }

        internal static void Load(string name)
        {
            objects = new();
            timers.Clear();
            scene = name;
            scenes[name]();
            Send("Awake");
        }

        // One frame that lasts the given seconds: Start and Update, then the Invokes due.
        public static void Frame(float seconds)
        {
            time += seconds;
            foreach (var script in Running())
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                Call(script, "Update");
            }
            Input.keyDown = KeyCode.None;
            foreach (var timer in timers.Where(t => t.Item3 <= time).ToList())
            {
                timers.Remove(timer);
                Call(timer.Item1, timer.Item2);
            }
        }

        internal static void Send(string method)
        {
            foreach (var script in Running())
            {
                Call(script, method);
            }
        }

        // The scripts on active objects.
        static List<MonoBehaviour> Running() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Call(MonoBehaviour script, string method)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class InputField : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Replaces the running scene with the scene of that name.
        public static void LoadScene(string sceneName) => Player.Load(sceneName);
    }
}
