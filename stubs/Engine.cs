// Stand-in for the Unity engine: the frame loop, coroutines, time, keys, plain box triggers and
// scene loading. Engine is the stand-in's own class for the host program (the start and the tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame is a fixed 1/60 second, so deltaTime is always this times timeScale; Unity
        /// measures each real frame instead.
        /// </summary>
        const float FrameTime = 1f / 60;
        /// <summary>Set by Application.Quit: the host's run ends.</summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static bool building;
        internal static string sceneToLoad;
        internal static double clock, realClock;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public bool realTime, done;
            public int ranAt;
        }

        /// <summary>Runs that many frames with those keys held, then lets go of them.</summary>
        public static void Step(int frames, params KeyCode[] keys)
        {
            held.UnionWith(keys);
            try
            {
                for (int i = 0; i < frames && !quit; i++) Frame();
            }
            finally
            {
                held.Clear();
                heldBefore.Clear();
            }
        }

        /// <summary>Clears the world, time, keys and saved settings for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            held.Clear();
            heldBefore.Clear();
            sceneToLoad = null;
            quit = false;
            clock = realClock = 0;
            frame = 0;
            Time.timeScale = 1;
            Random.generator = new System.Random(0);
            SceneManager.active = default;
            PlayerPrefs.Clear();
        }

        /// <summary>A plain text picture of the screen: each active object and what it shows.</summary>
        public static string Picture()
        {
            var text = new StringBuilder("-- " + SceneManager.GetActiveScene().name + " at " + Vector3.Format(Time.time) + " s --\n");
            foreach (var o in objects.Where(o => o.activeSelf))
            {
                text.Append(o.name).Append(' ').Append(((Vector2)o.transform.position).ToString());
                foreach (var shown in o.components.Select(c => c.Show()).Where(s => s != null)) text.Append("  ").Append(shown);
                text.Append('\n');
            }
            return text.ToString();
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            realClock += FrameTime;
            foreach (var b in Behaviours())
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in Behaviours()) if (b.started) Send(b, "Update");
            foreach (var r in routines.ToArray())
                if (r.owner.Gone) r.done = true;
                else if (!r.done && r.ranAt < frame && (r.realTime ? realClock : clock) + 1e-4 >= r.until) Advance(r);
            routines.RemoveAll(r => r.done);
            foreach (var b in Behaviours()) if (b.started) Send(b, "LateUpdate");
            // Unlike Unity, physics runs once per frame after LateUpdate rather than on a fixed
            // step before Update. Any two active boxes trigger each other with no Rigidbody2D
            // needed, and only OnTriggerEnter2D is sent, never Stay or Exit.
            Physics();
            foreach (var d in doomed.Where(d => d.due <= clock + 1e-4).ToList())
            {
                doomed.Remove(d);
                Remove(d.target);
            }
            if (sceneToLoad != null) Load();
            heldBefore.Clear();
            heldBefore.UnionWith(held);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var o in objects.ToArray())
                foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                    if (b.awoken && o.activeSelf && !b.Gone) yield return b;
        }

        static void Physics()
        {
            var active = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
            foreach (var body in active.OfType<Rigidbody2D>()) body.position += body.velocity * Time.deltaTime;
            var boxes = active.OfType<BoxCollider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                if (a.gameObject.activeSelf && !a.Gone) a.gameObject.SendMessage("OnTriggerEnter2D", b);
                if (b.gameObject.activeSelf && !b.Gone) b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
            touching = now;
        }

        static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var o in objects.Where(o => !o.kept).ToList()) Remove(o);
            int first = objects.Count;
            building = true;
            try
            {
                SceneManager.Open(name);
            }
            finally
            {
                building = false;
            }
            foreach (var o in objects.Skip(first).Where(o => o.activeSelf).ToList())
                foreach (var c in o.components.ToArray()) Wake(c);
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour b) || b.Gone) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            Send(b, "OnEnable");
        }

        internal static void Send(MonoBehaviour b, string message, object value = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine r)
        {
            r.ranAt = frame;
            if (!r.body.MoveNext())
            {
                r.done = true;
                return;
            }
            r.realTime = r.body.Current is WaitForSecondsRealtime;
            r.until = r.body.Current is WaitForSeconds wait ? clock + wait.seconds
                : r.body.Current is WaitForSecondsRealtime realWait ? realClock + realWait.seconds
                : 0;
        }

        internal static void StopCoroutines(GameObject o)
        {
            foreach (var r in routines.Where(r => r.owner.gameObject == (object)o)) r.done = true;
        }

        internal static void Destroy(Object target, float t) => doomed.Add((target, clock + t));

        /// <summary>A removed object or component is gone: its coroutines end at their next turn.</summary>
        static void Remove(Object target)
        {
            target.destroyed = true;
            if (target is GameObject o) objects.Remove(o);
            else if (target is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// An active copy of the object and its components: fields are copied, and references to the
        /// original's own object and components point at the copy's.
        /// </summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = false };
            var map = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
            }
            // Every instance field is copied, private ones included, while Unity's Instantiate
            // copies only serialized fields.
            foreach (var c in original.components)
                for (var type = c.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(c);
                        field.SetValue(map[c], value is Object o && map.TryGetValue(o, out var mine) ? mine : value);
                    }
            foreach (var c in copy.components) c.Cloned();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(true);
            return copy;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
    }

    /// <summary>
    /// Only these five keys exist here; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key) && !Engine.heldBefore.Contains(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();

        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        /// <summary>Raised while a scene loads: the host builds the scene's objects here.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        internal static void Open(string name)
        {
            active = new Scene { name = name };
            // Unity raises this event with both the scene and a load mode, after the scene's
            // objects exist. Here it carries only the scene and comes before any object is made,
            // since the host builds them in the handler.
            sceneLoaded?.Invoke(active);
        }
    }
}
