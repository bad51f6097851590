// Stand-in for the Unity engine: the host's side. It starts a scene that a driver builds, steps
// frames in Unity's order, feeds input, and keeps what OpenURL, Quit, Vibrate and GUI recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static bool sceneEnded;
        static int frame;

        public static string OpenedUrl;
        public static bool Quitted;
        public static int Vibrations;
        public static string GuiText;

        /// <summary>
        /// Ends whatever scene there was and starts the named level empty: the driver builds its
        /// objects next, and the first frame wakes them.
        /// </summary>
        public static void StartScene(string levelName, int buildIndex)
        {
            objects.Clear();
            destroyed.Clear();
            contacts.Clear();
            Application.loadedLevelName = levelName;
            Application.loadedLevel = buildIndex;
            now = 0;
            frame = 0;
            sceneEnded = false;
            Time.timeScale = 1;
            Input.keys.Clear();
            Input.buttons.Clear();
            OpenedUrl = GuiText = null;
            Quitted = false;
            Vibrations = 0;
        }

        /// <summary>Takes an object out of the scene to serve as a prefab for Instantiate.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            foreach (GameObject o in Tree(prefab)) objects.Remove(o);
            return prefab;
        }

        public static void Touch(params Touch[] touches) => Input.touches = touches;

        public static void Click(Vector3 mousePosition)
        {
            Input.mousePosition = mousePosition;
            Input.mouseDown = true;
        }

        public static void Key(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
        public static void Button(string name, bool held) { if (held) Input.buttons.Add(name); else Input.buttons.Remove(name); }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>
        /// Time is rounded to whole 0.02 s frames, so Run(1) steps 50 frames. Unity advances by
        /// real elapsed time.
        /// </summary>
        public static void Run(float seconds) => Step((int)Math.Round(seconds / FrameTime));

        static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && Live(b)) { b.started = true; Call(b, "Start"); }

            // Exactly one FixedUpdate and physics step run per frame, and none while timeScale is
            // zero. Unity runs as many fixed steps as elapsed time calls for, which may be zero or
            // several per frame.
            if (Time.timeScale > 0)
            {
                Time.deltaTime = FrameTime;
                Each("FixedUpdate");
                PhysicsStep();
            }
            Time.deltaTime = FrameTime * Time.timeScale;
            Each("Update");
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!Live(b)) continue;
                foreach (var inv in b.invokes.ToArray())
                    if (inv.Value <= now + 1e-6 && b.invokes.Remove(inv)) Call(b, inv.Key);
                foreach (Coroutine c in b.coroutines.ToArray())
                    if (c.readyFrame <= frame && c.readyTime <= now + 1e-6 && b.coroutines.Contains(c)) Resume(b, c);
            }
            Each("LateUpdate");
            Each("OnGUI");

            foreach (Object o in destroyed)
            {
                if (o is GameObject g)
                {
                    foreach (GameObject t in Tree(g)) objects.Remove(t);
                    g.transform.SetParentLocal(null);
                }
                else if (o is Component c) c.gameObject.components.Remove(c);
            }
            destroyed.Clear();
            if (sceneEnded) { objects.Clear(); contacts.Clear(); }
            Input.touches = new Touch[0];
            Input.mouseDown = false;
            now += Time.deltaTime;
            frame++;
        }

        static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b)) Call(b, message);
        }

        internal static void Resume(MonoBehaviour b, Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { b.coroutines.Remove(c); return; }
            c.readyFrame = frame + 1;
            c.readyTime = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void Call(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        // As in Unity, an exception in a script is written out and the frame goes on.
        static void Report(Exception e) => Console.Error.WriteLine(e);

        static void Send(GameObject target, string message, object arg)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                if (Live(b)) Call(b, message, arg);
        }

        internal static List<Collider> Colliders() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        static void PhysicsStep()
        {
            // Only non-kinematic bodies move, and only by their velocity. Unlike Unity's physics,
            // there is no gravity, drag or collision response.
            foreach (GameObject o in objects.ToList())
                if (o.activeInHierarchy && o.GetComponent<Rigidbody>() is Rigidbody rb && !rb.isKinematic)
                    o.transform.position += rb.velocity * FrameTime;
            foreach (GameObject o in objects.ToList())
                if (o.activeInHierarchy && o.GetComponent<FixedJoint>() is FixedJoint j) j.Hold();

            List<Collider> all = Colliders();
            contacts.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2));
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)) continue;
                    Rigidbody ra = a.Body, rbb = b.Body;
                    if ((ra == null && rbb == null) || ra == rbb) continue;
                    bool trigger = a.isTrigger || b.isTrigger, touching = a.Overlaps(b);
                    // Only enter messages, plus exit messages for triggers, are sent here. Unity
                    // also sends OnTriggerStay, OnCollisionStay and OnCollisionExit.
                    if (touching && contacts.Add((a, b)))
                    {
                        if (trigger) { Send(a.gameObject, "OnTriggerEnter", b); Send(b.gameObject, "OnTriggerEnter", a); }
                        else { Send(a.gameObject, "OnCollisionEnter", new Collision(b)); Send(b.gameObject, "OnCollisionEnter", new Collision(a)); }
                    }
                    else if (!touching && contacts.Remove((a, b)) && trigger)
                    {
                        Send(a.gameObject, "OnTriggerExit", b);
                        Send(b.gameObject, "OnTriggerExit", a);
                    }
                }
        }
    }
}
