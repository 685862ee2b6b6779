// Stand-in for the Unity engine's player loop and its static services (Time, Application, Debug).
// The host program registers the scenes, loads the first and runs the frames through Host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Does the Unity player's part: holds the scenes by build index and the live objects, and runs
    /// frames of 1/60 s of real time with fixed steps of 0.02 s of game time.
    /// </summary>
    public static class Host
    {
        const float FrameTime = 1f / 60f, FixedTime = 0.02f;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(float time, GameObject target)> timers = new List<(float, GameObject)>();
        internal static int pending = -1;
        internal static AsyncOperation operation;
        static int frameCount;
        static float fixedTime;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Forgets the scenes, the objects and the time, as a new start of the player.</summary>
        public static void Reset()
        {
            scenes.Clear(); objects.Clear(); coroutines.Clear(); timers.Clear(); touching.Clear();
            pending = -1; operation = null; quit = false; fixedTime = 0f;
            Time.timeScale = 1f; Time.time = Time.realtimeSinceStartup = 0f;
        }

        public static void LoadFirst() => Load(0);

        /// <summary>A prefab: an object kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.realtimeSinceStartup += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                Wake(b);
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            }
            for (fixedTime += Time.deltaTime; fixedTime >= FixedTime; fixedTime -= FixedTime)
            {
                foreach (var b in Started()) Send(b, "FixedUpdate");
                Physics();
            }
            foreach (var b in Started()) Send(b, "Update");
            foreach (var c in coroutines.ToArray()) if (c.frame != frameCount) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (var timer in timers.Where(t => t.time <= Time.time).ToArray())
            {
                timers.Remove(timer);
                timer.target.Remove();
            }
            if (pending >= 0) Load(pending);
        }

        /// <summary>Calls the method of that name, with no arguments, on every active behaviour that has one.</summary>
        public static int Broadcast(string method) => Object.FindObjectsOfType<MonoBehaviour>().Count(b => Send(b, method));

        internal static int IndexOf(string name) =>
            scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken && b.isActiveAndEnabled) { b.awoken = true; Send(b, "Awake"); }
        }

        internal static void Step(Coroutine c)
        {
            if (!c.owner.gameObject.activeInHierarchy) c.done = true;
            if (c.done || c.inner != null && !c.inner.done) return;
            c.frame = frameCount;
            try { c.done = !c.routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e); c.done = true; }
            c.inner = c.done ? null : c.routine.Current as Coroutine;
        }

        static IEnumerable<MonoBehaviour> Started() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.started);

        /// <summary>Sends a message found by name, public or not; an exception is printed and the frame goes on.</summary>
        static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null || !b.isActiveAndEnabled) return false;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }

        /// <summary>Replaces every object that DontDestroyOnLoad does not keep with the scene's, then wakes them.</summary>
        static void Load(int index)
        {
            pending = -1;
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) o.Remove();
            scenes[index].build();
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Wake(b);
            if (operation != null) { operation.progress = 1f; operation.isDone = true; operation = null; }
        }

        /// <summary>Moves each Rigidbody2D by its velocity, slowed by its drag, and sends OnTriggerEnter2D
        /// to both objects when two circles, one of them on a Rigidbody2D, start to overlap.</summary>
        static void Physics()
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>())
            {
                rb.transform.position.x += rb.velocity.x * FixedTime;
                rb.transform.position.y += rb.velocity.y * FixedTime;
                rb.velocity.x /= 1f + rb.drag * FixedTime;
                rb.velocity.y /= 1f + rb.drag * FixedTime;
            }
            var colliders = Object.FindObjectsOfType<CircleCollider2D>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                    float r = a.radius + b.radius;
                    if (dx * dx + dy * dy >= r * r || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null
                        || !now.Add((a, b)) || touching.Contains((a, b))) continue;
                    foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(behaviour, "OnTriggerEnter2D", b);
                    foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(behaviour, "OnTriggerEnter2D", a);
                }
            touching = now;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Application
    {
        /// <summary>Scene names match without regard to case; the load happens at the end of the frame.</summary>
        public static void LoadLevel(string name) => LoadLevel(Host.IndexOf(name));

        public static void LoadLevel(int index) => Host.pending = index;

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return Host.operation = new AsyncOperation();
        }

        public static void Quit() => Host.quit = true;

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
