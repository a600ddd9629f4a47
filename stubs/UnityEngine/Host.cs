// Plain stand-in for the Unity engine: the host-side members, which are not Unity's. The host program
// and the tests register scenes and assets, set the input and run the frames through them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Repeat
        {
            public MonoBehaviour behaviour;
            public string method;
            public decimal due, rate;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static decimal time, levelLoadTime;
        internal static Vector3 mousePosition;
        internal static string pendingScene;

        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> ActiveObjects => scene.Where(g => g.activeInHierarchy);
        public static void RegisterScene(string name, Action build) => builders[name] = build;
        public static void SetAxis(string axis, float value) => axes[axis] = value;
        public static void SetMousePosition(Vector3 position) => mousePosition = position;

        // A prefab belongs to no scene.
        public static void RegisterAsset(string name, Object asset)
        {
            assets[name] = asset;
            if (asset is GameObject g) scene.Remove(g);
        }

        // One fixed step of Time.fixedDeltaTime, scaled by Time.timeScale.
        public static void Frame()
        {
            time += (decimal)Time.fixedDeltaTime * (decimal)Time.timeScale;
            foreach (var b in Components<MonoBehaviour>())
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            // Each frame advances time by exactly one fixed step, whatever the real time taken,
            // and runs FixedUpdate exactly once when timeScale is above zero; Unity instead runs
            // FixedUpdate zero or more times a frame to keep up with elapsed time.
            if (Time.timeScale > 0)
            {
                foreach (var b in Components<MonoBehaviour>()) Send(b, "FixedUpdate");
                Physics();
            }
            foreach (var r in invokes.ToList())
                for (; r.due <= time; r.due += r.rate) Send(r.behaviour, r.method);
            foreach (var b in Components<MonoBehaviour>()) Send(b, "Update");
            foreach (var g in pendingDestroy) { g.destroyed = true; scene.Remove(g); }
            pendingDestroy.Clear();
            invokes.RemoveAll(r => r.behaviour.gameObject.destroyed);
            if (pendingScene != null) Load();
        }

        static void Load()
        {
            var build = builders[pendingScene];
            pendingScene = null;
            foreach (var g in scene) g.destroyed = true;
            scene.Clear();
            invokes.Clear();
            touching.Clear();
            build();
            levelLoadTime = time;
            foreach (var b in Components<MonoBehaviour>()) Send(b, "Awake");
        }

        // No gravity and no collision response: bodies move by their velocity, and triggers are told
        // when two boxes begin to overlap.
        static void Physics()
        {
            foreach (var rb in Components<Rigidbody2D>().Where(c => c.gameObject.activeInHierarchy))
                rb.transform.position += rb.velocity * Time.fixedDeltaTime;
            var boxes = Components<BoxCollider2D>().Where(c => c.gameObject.activeInHierarchy).ToList();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!(a.isTrigger || b.isTrigger) || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)) continue;
                    if (!Overlap(a, b)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D while
                        // the boxes keep overlapping and OnTriggerExit2D when they part.
                        foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", b);
                        foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", a);
                    }
                }
        }

        // Boxes centred on their objects; rotation is ignored.
        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }

        internal static List<T> Components<T>() => scene.SelectMany(g => g.components.OfType<T>()).ToList();

        // Messages are called by name, public or private; an exception is logged and the frame goes on.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (b.gameObject.destroyed || !b.gameObject.activeInHierarchy) return;
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }
    }
}
