// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading and life cycle that
// Unity runs, and the device side (time, input, saved preferences, screen, movie, log). It "draws" by
// printing a line for each thing a player would see or hear. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances the clock by exactly 1/30 s before time scale in this stub, unlike
        /// Unity, where frame time follows the real frame rate.
        /// </summary>
        public const float FrameTime = 1f / 30;

        /// <summary>Where the game's sights and sounds are printed.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>The host's scene builders by name; a builder makes the scene's objects.</summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static bool HasQuit;
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> destroys = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static double clock, scaledClock;
        internal static string sceneToLoad;
        static int frame;
        static bool building;
        static HashSet<GameObject> shown = new HashSet<GameObject>();
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
            public int frame;
            public bool done;
        }

        public static void Print(string line) => Out.WriteLine(line);

        public static IReadOnlyList<GameObject> Roots => roots;

        /// <summary>Takes an object the host built out of the scene, as a prefab.</summary>
        public static void Prefab(GameObject prefab) => roots.Remove(prefab);

        /// <summary>The scene's active objects, parents before children.</summary>
        public static List<GameObject> All()
        {
            var all = new List<GameObject>();
            void Add(GameObject g)
            {
                if (!g.active || g.destroyed) return;
                all.Add(g);
                foreach (var c in g.transform.children) Add(c.gameObject);
            }
            roots.ForEach(Add);
            return all;
        }

        internal static bool Live(GameObject g) => !building && roots.Contains(g.transform.root.gameObject);

        public static void Load(string scene)
        {
            if (!Scenes.ContainsKey(scene))
            {
                Print("scene " + scene + " couldn't be loaded: it is not in the build");
                return;
            }
            roots.ToList().ForEach(Kill);
            roots.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            Print("scene " + scene);
            building = true;
            Scenes[scene]();
            building = false;
            roots.ToList().ForEach(Wake);
            shown = new HashSet<GameObject>(All());
        }

        /// <summary>Wakes an object that became active: Awake once, then OnEnable, down its children.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            g.components.ToList().ForEach(WakeComponent);
            g.transform.children.ToList().ForEach(c => Wake(c.gameObject));
        }

        internal static void WakeComponent(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled) Call(b, "OnEnable");
        }

        /// <summary>Calls a message on a behaviour, as Unity does: a missing method is no error, and
        /// an exception is printed and stops only that call.</summary>
        internal static bool Call(MonoBehaviour b, string name, object value = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            var p = m.GetParameters();
            // Here a string argument is converted to the method's single parameter type, so a "3"
            // reaches an int parameter; Unity's SendMessage passes the value unchanged.
            if (p.Length == 1 && value is string s && p[0].ParameterType != typeof(string))
                value = Convert.ChangeType(s, p[0].ParameterType, CultureInfo.InvariantCulture);
            try
            {
                m.Invoke(b, p.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.routine.MoveNext()) r.done = true;
                r.frame = frame;
                // Only WaitForSeconds delays a coroutine in this stub; any other yielded value
                // resumes it on the next frame, unlike Unity, where other yield instructions have
                // waits of their own.
                r.resumeAt = scaledClock + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
            }
            catch (Exception e)
            {
                r.done = true;
                Print("exception in " + r.owner.GetType().Name + " coroutine: " + e.Message);
            }
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, map);
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(component);
                        if (value is Object o && map.TryGetValue(o, out var inCopy)) f.SetValue(component, inCopy);
                        else if (value is Object[] array)
                        {
                            array = (Object[])array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (!(array[i] is null) && map.TryGetValue(array[i], out var item)) array[i] = item;
                            f.SetValue(component, array);
                        }
                    }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            roots.Add(copy);
            Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)source.Copy();
            map[source] = copy;
            copy.components = new List<Component>();
            foreach (var c in source.components)
            {
                var cc = (Component)c.Copy();
                cc.gameObject = copy;
                cc.Cloned();
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform = (Transform)map[source.transform];
            foreach (var child in source.transform.children) copy.transform.Adopt(Clone(child.gameObject, map).transform);
            return copy;
        }

        /// <summary>
        /// Destroyed objects only get flagged here and receive no OnDisable or OnDestroy message,
        /// unlike Unity, which sends both.
        /// </summary>
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            g.transform.children.ForEach(c => Kill(c.gameObject));
        }

        /// <summary>One frame: Start, contacts, Update, coroutines, LateUpdate, destroys, what is
        /// shown, then a scene load that was asked for.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += FrameTime;
            scaledClock += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Contacts();
            foreach (var b in Behaviours().Where(b => b.started)) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) r.done = true;
                if (!r.done && r.frame < frame && scaledClock >= r.resumeAt) Step(r);
            }
            routines.RemoveAll(r => r.done);
            foreach (var b in Behaviours().Where(b => b.started)) Call(b, "LateUpdate");
            Input.down.Clear();
            Destroys();
            Report();
            if (sceneToLoad != null)
            {
                var scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
            => All().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
                .Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

        /// <summary>Contacts begin when two spheres start to overlap; a trigger on either side makes
        /// it a trigger contact, else a collision.</summary>
        static void Contacts()
        {
            var colliders = All().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Every collider is treated as a sphere of its radius around its position,
                    // unlike Unity's shaped colliders. Only enter messages are sent here, with no
                    // exit or stay.
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        /// <summary>Calls the message on each behaviour of the object; says whether any has it.</summary>
        internal static bool Send(GameObject g, string name, object value)
        {
            bool received = false;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) received |= Call(b, name, value);
            return received;
        }

        static void Destroys()
        {
            foreach (var o in destroys.Distinct().ToList())
            {
                if (o is GameObject g)
                {
                    Kill(g);
                    if (g.transform.parent is null) roots.Remove(g);
                    else g.transform.parent.children.Remove(g.transform);
                }
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroys.Clear();
        }

        /// <summary>Prints each object shown, hidden or destroyed this frame, net, leaving out those
        /// whose parent changed with them.</summary>
        static void Report()
        {
            var now = new HashSet<GameObject>(All());
            foreach (var g in now)
                if (!shown.Contains(g) && (g.transform.parent is null || shown.Contains(g.transform.parent.gameObject)))
                    Print("shown " + g.name);
            foreach (var g in shown)
                if (!now.Contains(g) && (g.transform.parent is null || now.Contains(g.transform.parent.gameObject)))
                    Print((g.destroyed ? "destroyed " : "hidden ") + g.name);
            shown = now;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time => (float)Engine.scaledClock;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, which reports the device's screen.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    /// <summary>
    /// Only Escape exists here, while Unity's KeyCode has a value for every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Axis values the host sets; they hold until set again.</summary>
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The key counts as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) => down.Add(key);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>Kept in a plain key=value file that the host opens, written on each change.</summary>
    public static class PlayerPrefs
    {
        static string file;
        /// <summary>
        /// Only integer preferences exist in this stub; Unity also keeps floats and strings.
        /// </summary>
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void Open(string path)
        {
            file = path;
            values = File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Each SetInt rewrites the whole file at once, unlike Unity, which writes preferences
            // on Save or when the application quits.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static string identifier = "";
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// Only prints the URL here; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("open " + url);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.HasQuit = true;
        }
    }

    public enum FullScreenMovieControlMode { CancelOnInput }

    public static class Handheld
    {
        /// <summary>
        /// Prints the path and returns at once, so frames go on; on a handheld device Unity pauses
        /// the game while the movie plays.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
            => Engine.Print("movie " + path);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log " + message);

        /// <summary>Editor-only lines: a player sees nothing.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
