/*
 * Stand-in for Unity's player services: Debug, PlayerPrefs (kept in a plain file), Application,
 * Screen, Input, Handheld, Camera, Resources (prefab text files), LayerMask, scenes and the
 * EventSystem. The host sets what the device would report (touch, keys, platform, screen size).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Every line logged; the host prints them.</summary>
        public static readonly List<string> lines = new List<string>();
        public static event Action<string> logged;
        static void Write(string prefix, string text) { lines.Add(prefix + text); logged?.Invoke(prefix + text); }
        public static void Log(object m) { Write("", m?.ToString()); }
        public static void LogFormat(string f, params object[] a) { Write("", string.Format(f, a)); }
        public static void LogWarning(object m) { Write("warning: ", m?.ToString()); }
        public static void LogWarningFormat(string f, params object[] a) { Write("warning: ", string.Format(f, a)); }
        public static void LogError(object m) { Write("error: ", m?.ToString()); }
        public static void LogErrorFormat(string f, params object[] a) { Write("error: ", string.Format(f, a)); }
        public static void LogException(Exception e) { Write("exception: ", e.ToString()); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        /// <summary>UNITY_PLAYERPREFS names the file; the default is PlayerPrefs.txt in the working folder.</summary>
        public static string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                return values;
            }
        }
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void Save() { File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value)); }
        /// <summary>Reads the file again (after the host points path elsewhere).</summary>
        public static void Reload() { values = null; }
        public static int GetInt(string key, int def = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int r) ? r : def; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string def = "") { return Values.TryGetValue(key, out string v) ? v : def; }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WebGLPlayer = 17 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static int targetFrameRate = -1;
        /// <summary>Raised by Quit; the host stops.</summary>
        public static event Action quitting;
        public static bool quitRequested;
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); quitting?.Invoke(); }
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; Debug.Log("Handheld.Vibrate"); }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>True when the host says the touch is over a UI element.</summary>
        public static bool overUI;
        public static Vector3 mousePosition;
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int i) { return touches[i]; }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }

        /// <summary>Host: the touch of the coming frame.</summary>
        public static void SetTouch(TouchPhase phase, Vector2 pos, bool overUi = false)
        {
            touches.Clear();
            touches.Add(new Touch { fingerId = 0, position = pos, phase = phase });
            mousePosition = pos;
            overUI = overUi;
        }
        /// <summary>Host: a key pressed in the coming frame.</summary>
        public static void PressKey(KeyCode k) { down.Add(k); }
        internal static void EndFrame() { touches.Clear(); down.Clear(); overUI = false; }
    }

    public struct LayerMask
    {
        public int value;
        static readonly List<string> names = new List<string> { "Default" };
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        /// <summary>Layers are allocated by name on first use.</summary>
        public static int NameToLayer(string name)
        {
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
        public static int GetMask(params string[] layers) { return layers.Aggregate(0, (m, n) => m | 1 << NameToLayer(n)); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public RenderTexture targetTexture;
        public int renders;
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

        /// <summary>Orthographic mapping: the screen height spans 2 × orthographicSize world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z + c.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / unit + Screen.width / 2f, (w.y - c.y) / unit + Screen.height / 2f, 0);
        }
        public void Render() { renders++; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool allowSceneActivation = true;
        public virtual bool isDone { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The folder of prefab files; by default Resources beside the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out GameObject go)) return go;
            string file = Path.Combine(root, path + ".prefab");
            if (!File.Exists(file)) return null;
            go = Prefab.Parse(File.ReadAllText(file), true);
            go.name = Path.GetFileName(path);
            return loaded[path] = go;
        }
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            string dir = Path.Combine(root, folder);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*.prefab", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load<T>(Path.GetRelativePath(root, f).Replace('\\', '/').Replace(".prefab", ""))).Where(o => o != null).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string next;
        static AsyncOperation nextOp;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static string activeScene;

        /// <summary>Host: the code that builds a scene, since scenes are not files here.</summary>
        public static void Register(string name, Action build) { builders[name] = build; }
        /// <summary>A fresh start: no pending load, no listeners.</summary>
        internal static void Clear() { next = null; nextOp = null; sceneLoaded = null; }

        /// <summary>As in Unity, the load happens at the start of the next frame.</summary>
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single) { next = name; nextOp = null; }
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            nextOp = new AsyncOperation();
            next = name;
            return nextOp;
        }

        internal static void ProcessPending()
        {
            if (next == null) return;
            if (nextOp != null)
            {
                nextOp.progress = 0.9f;
                if (!nextOp.allowSceneActivation) return;
            }
            string name = next;
            AsyncOperation op = nextOp;
            next = null; nextOp = null;
            Load(name);
            if (op != null) { op.progress = 1; op.isDone = true; }
        }

        /// <summary>Replaces the scene now: every root not kept by DontDestroyOnLoad goes, the builder runs.</summary>
        public static void Load(string name)
        {
            foreach (GameObject root in Engine.roots.ToArray()) if (!root.keep) Engine.DestroyNow(root);
            activeScene = name;
            Engine.building++;
            builders[name]();
            Engine.building--;
            Engine.ActivatePending();
            sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>() ?? fallback; } }
        static readonly EventSystem fallback = new EventSystem();
        public bool IsPointerOverGameObject(int pointerId = -1) { return Input.overUI; }
    }
}
