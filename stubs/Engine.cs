// Stand-in for the Unity engine's player loop, which a host drives: scenes built by registered
// builders, the frame loop (Start, Update, Invoke, coroutines, tweens, input, scene loads) and
// contacts that the host delivers. No renderer and no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName;
        public static bool quit;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        internal static string pendingScene;
        internal static double now;
        internal static int frame;
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        const double Epsilon = 1e-5;

        /// <summary>Destroys the scene before, runs the builder, then Awake and OnEnable as after deserialising.</summary>
        public static void Load(string name)
        {
            foreach (var go in roots.ToArray())
                Object.Destroy(go);
            invokes.Clear();
            routines.Clear();
            Input.Clear();
            sceneName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            var all = Objects().ToList();
            foreach (var go in all)
                foreach (var b in go.Behaviours())
                    if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (var go in all)
                foreach (var b in go.Behaviours())
                    if (go.activeInHierarchy && b.enabled) Call(b, "OnEnable");
        }

        /// <summary>Every live object of the scene, depth first in hierarchy order.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            return roots.ToList().SelectMany(r => Tree(r.transform)).Select(t => t.gameObject);
        }

        internal static IEnumerable<Transform> Tree(Transform t)
        {
            yield return t;
            foreach (var c in t.children.ToList())
                foreach (var d in Tree(c))
                    yield return d;
        }

        public static void Step(float dt)
        {
            frame++;
            now += dt;
            Time.deltaTime = dt;
            var live = Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.Behaviours()).ToList();
            foreach (var b in live)
                if (Running(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in live)
                if (Running(b)) Call(b, "Update");
            LeanTween.Step(dt);
            foreach (var inv in invokes.Where(i => i.due <= now + Epsilon).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                if (inv.target) Call(inv.target, inv.method); else invokes.Remove(inv);
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && r.until <= now + Epsilon) Advance(r);
            Input.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        public static void Press() { Input.mouseDown = true; }

        public static void Release() { Input.mouseUp = true; }

        public static void Key(KeyCode key) { Input.keys.Add(key); }

        /// <summary>Delivers a contact between two enabled colliders on active objects to both sides.</summary>
        public static bool Contact(Collider2D a, Collider2D b)
        {
            // Unity sends these messages only when at least one of the two colliders has a
            // Rigidbody2D and the physics step finds them touching. This stub checks neither and
            // acts only when the host calls it.
            if (!a || !b || !a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                return false;
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTriggerEnter2D", b, false);
                Send(b.gameObject, "OnTriggerEnter2D", a, false);
            }
            else
            {
                Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b), false);
                Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a), false);
            }
            return true;
        }

        static bool Running(MonoBehaviour b)
        {
            return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
        }

        /// <summary>Awake once, then OnEnable, for every behaviour that the activation brings into the hierarchy.</summary>
        internal static void Activate(GameObject go)
        {
            if (building) return;
            foreach (var b in go.Behaviours())
                Activate(b);
            foreach (var c in go.transform.children.ToList())
                if (c.gameObject.activeSelf) Activate(c.gameObject);
        }

        internal static void Activate(MonoBehaviour b)
        {
            if (building || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Deactivated()
        {
            routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
        }

        internal static void Send(GameObject go, string method, object arg, bool requireReceiver)
        {
            bool received = false;
            foreach (var b in go.Behaviours())
                received |= Call(b, method, arg);
            if (!received && requireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + go.name);
        }

        /// <summary>Calls a method by name, any visibility; an exception is logged and the frame goes on.</summary>
        internal static bool Call(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, body = routine };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            // Only WaitForSeconds delays a routine here. Anything else yielded, including a
            // Coroutine, resumes it on the next frame, whereas Unity waits for a yielded coroutine
            // to finish.
            r.until = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
        }
    }

    internal class Invocation
    {
        public MonoBehaviour target;
        public string method;
        public double due;
        public float repeat;
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public double until;
    }

    public sealed class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
