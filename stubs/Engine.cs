// Stand-in for the Unity engine (namespace UnityEngine): its player loop (Awake, Start, Update,
// coroutines, Invoke, delayed Destroy, OnDestroy), Time, Input, Application, Screen, Debug and
// Resources.
// Engine is the host side that the example and the tests drive: frames, keys, what was logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public string name; public IEnumerator steps; public double resumeAt; public long frame; public bool stopped; }
        class Timer { public double at; public Object owner; public Action act; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        static readonly JsonSerializerOptions withFields = new JsonSerializerOptions { IncludeFields = true };
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static double clock;
        static long frames;

        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Levels = new List<string>();
        public static bool Quitting { get; internal set; }

        // A new, empty scene at time 0, with the prefs in dataPath.
        public static void Reset(string dataPath)
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            routines.Clear(); timers.Clear(); nextFrame.Clear(); pressed.Clear(); down.Clear();
            Log.Clear(); Levels.Clear(); AudioSource.played.Clear();
            clock = 0; frames = 0; Time.time = 0f; Time.deltaTime = 0f; Time.timeScale = 1f; Quitting = false;
            Application.persistentDataPath = dataPath;
            PlayerPrefsPlus.Reload();
            EventManager.instance = new EventManager();
            AudioController.Reset();
            AndroidBilling.Service = new AndroidBilling();
        }

        public static void PressKey(KeyCode key) => pressed.Add(key);

        public static void Frame(float dt = 0.1f)
        {
            if (Quitting) return;
            frames++;
            down.Clear(); down.UnionWith(pressed); pressed.Clear();
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            var replies = nextFrame.ToArray(); nextFrame.Clear();
            foreach (var reply in replies) reply();
            MonoBehaviour[] due;
            while ((due = Live().Where(b => !b.started && b.enabled).ToArray()).Length > 0)
                foreach (var b in due) { b.started = true; Call(b, "Start", null); }
            foreach (var b in Live().Where(b => b.started && b.enabled).ToArray())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            foreach (var r in routines.ToArray())
                if (!r.stopped && r.frame < frames && r.resumeAt <= clock + 1e-6) Step(r);
            foreach (var t in timers.Where(t => t.at <= clock + 1e-6).ToArray())
                if (timers.Remove(t) && (t.owner is null || t.owner)) t.act();
            down.Clear();
        }

        // Frames of dt for the given seconds, or until the application quits.
        public static void Run(float seconds, float dt = 0.1f)
        {
            for (int i = 0; i < Math.Round(seconds / dt) && !Quitting; i++) Frame(dt);
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().Where(b => !b.destroyed));

        internal static void NextFrame(Action act) => nextFrame.Add(act);

        internal static void After(float seconds, Object owner, Action act) =>
            timers.Add(new Timer { at = clock + seconds, owner = owner, act = act });

        internal static void Write(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake", null);
        }

        // Wakes the behaviours that are active now and have not woken yet, the object's first.
        internal static void Wake(GameObject go)
        {
            if (go.isAsset || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray()) Awake(b);
            foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        // Calls the named method, of any access, declared lowest in the class chain, taking the
        // argument if it has a parameter that fits it, else none.
        internal static bool Call(MonoBehaviour b, string name, object arg)
        {
            var key = (b.GetType(), name, arg?.GetType());
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = b.GetType(); method == null && t != null; t = t.BaseType)
                {
                    var named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name).ToArray();
                    method = named.FirstOrDefault(m => m.GetParameters().Length == 1 && arg != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
                        ?? named.FirstOrDefault(m => m.GetParameters().Length == 0)
                        ?? named.FirstOrDefault(m => m.GetParameters().Length == 1 && arg == null);
                }
                methods[key] = method;
            }
            if (method == null) return false;
            Invoke(method, b, method.GetParameters().Length == 0 ? null : new[] { arg });
            return true;
        }

        static object Invoke(MethodInfo method, object target, object[] args)
        {
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            MethodInfo method = null;
            for (var t = owner.GetType(); method == null; t = t.BaseType)
                method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            var r = new Routine { owner = owner, name = name, steps = (IEnumerator)Invoke(method, owner, null) };
            routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (var r in routines.Where(r => r.owner == owner && r.name == name).ToArray())
            {
                r.stopped = true;
                routines.Remove(r);
            }
        }

        static void Step(Routine r)
        {
            if (!r.owner || !r.steps.MoveNext() || r.stopped) { routines.Remove(r); return; }
            r.frame = frames;
            // Only WaitForSeconds delays a coroutine here; any other yielded value, a nested
            // coroutine or IEnumerator included, resumes it on the next frame, whereas Unity waits
            // for a yielded coroutine to finish.
            r.resumeAt = r.steps.Current is WaitForSeconds w ? clock + w.seconds : clock;
        }

        internal static void Destroy(Object obj, float t)
        {
            // With no delay the object goes at once here, with OnDestroy called and the object
            // removed, whereas Unity defers destruction to the end of the current frame, so later
            // code in the same frame no longer finds it.
            if (t > 0f) After(t, null, () => DestroyNow(obj));
            else DestroyNow(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component c) { Destroyed(c); c.gameObject.components.Remove(c); return; }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (var comp in go.components.ToArray()) Destroyed(comp);
            go.transform.parent = null;
            objects.Remove(go);
        }

        // A woken behaviour hears OnDestroy as it goes.
        static void Destroyed(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy", null);
        }

        // Instantiate: copies the tree; fields that point inside it point at the copies.
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, go.transform, map);
            return go;
        }

        // Public fields are copied, as the engine copies what it serializes; delegates are not.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            // Private fields marked [SerializeField] are not copied, unlike Unity's Instantiate;
            // the copy keeps the values its constructor and initializers give them.
            foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Map(f.GetValue(from), map));
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var copy) ? copy : o;
                // An array falls to the default case, so original and copy share it, and a
                // dictionary's entries are copied unmapped; Unity gives the copy its own arrays
                // and does not serialize dictionaries at all.
                case IList list when !(value is Array):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Map(item, map));
                    return newList;
                case IDictionary dict:
                    var newDict = (IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (DictionaryEntry e in dict) newDict[e.Key] = e.Value;
                    return newDict;
                default: return value;
            }
        }

        // A prefab file: {"name", "position": {"x","y","z"}, "components": {"Type": {"field": value}},
        // "children": [...]}; a field that holds an object or component names an object of the tree.
        internal static GameObject ReadPrefab(string json)
        {
            var named = new Dictionary<string, GameObject>();
            var fills = new List<(Component, JsonElement)>();
            var root = Build(JsonDocument.Parse(json).RootElement, null, named, fills);
            foreach (var (c, fields) in fills)
                foreach (var p in fields.EnumerateObject())
                {
                    var f = c.GetType().GetField(p.Name);
                    object v = f.FieldType == typeof(GameObject) ? named[p.Value.GetString()]
                        : typeof(Component).IsAssignableFrom(f.FieldType) ? named[p.Value.GetString()].GetComponent(f.FieldType)
                        : JsonSerializer.Deserialize(p.Value.GetRawText(), f.FieldType, withFields);
                    f.SetValue(c, v);
                }
            return root;
        }

        static GameObject Build(JsonElement e, Transform parent, Dictionary<string, GameObject> named, List<(Component, JsonElement)> fills)
        {
            var go = new GameObject(e.GetProperty("name").GetString(), true);
            named[go.name] = go;
            go.transform.parent = parent;
            if (e.TryGetProperty("position", out var pos))
                go.transform.localPosition = JsonSerializer.Deserialize<Vector3>(pos.GetRawText(), withFields);
            if (e.TryGetProperty("components", out var components))
                foreach (var c in components.EnumerateObject())
                {
                    var type = AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(c.Name) ?? a.GetType("UnityEngine." + c.Name)).First(t => t != null);
                    fills.Add((go.AddComponent(type), c.Value));
                }
            if (e.TryGetProperty("children", out var children))
                foreach (var child in children.EnumerateArray()) Build(child, go.transform, named, fills);
            return go;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool anyKeyDown => Engine.down.Count > 0;
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "endless-runner");

        // Scenes are not written: a level asked for is recorded and logged.
        public static void LoadLevel(string name)
        {
            // The objects already in the scene stay live and keep updating, whereas Unity would
            // destroy those not marked to survive the load.
            Engine.Levels.Add(name);
            Debug.Log("LoadLevel " + name);
        }

        /// <summary>
        /// Loads at once and returns nothing, whereas Unity's returns an AsyncOperation that
        /// completes over later frames.
        /// </summary>
        public static void LoadLevelAsync(string name) => LoadLevel(name);

        /// <summary>
        /// Only logged; no browser opens.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            if (Engine.Quitting) return;
            Engine.Quitting = true;
            foreach (var b in Engine.objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
                if (b) Engine.Call(b, "OnApplicationQuit", null);
            Debug.Log("Quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Starts at 1024 by 768 rather than the display's size.
        /// </summary>
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString());
        public static void LogError(object message) => Engine.Write("Error: " + message);
    }

    // Reads the game's Resources folder beside the build: NAME.prefab (see Engine.ReadPrefab)
    // comes back as an asset outside the scene, NAME.renderTexture as a blank render texture.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Each call parses the file again and returns a new tree, whereas Unity returns the
            // same loaded asset on repeat loads.
            if (File.Exists(file + ".prefab")) return Engine.ReadPrefab(File.ReadAllText(file + ".prefab"));
            if (File.Exists(file + ".renderTexture")) return new RenderTexture { name = Path.GetFileName(path) };
            return null;
        }

        /// <summary>
        /// Does nothing and returns nothing; Unity's frees unreferenced assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }
}
