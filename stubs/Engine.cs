// Stand-in for the Unity engine's player loop (UnityEngine): it loads a scene, runs the scripts'
// messages, coroutines, 2D physics and collisions frame by frame, and takes Destroy and LoadLevel
// at the frame's end. Its public calls are the few that the host (example/) makes in Unity's
// place: register and load a scene, make a prefab, press Fire1 or begin a touch, run one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int pendingLevel = -1;
        internal static double time, realTime;
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static List<Component> awakeQueue;

        public static void RegisterLevel(int index, Action build) { levels[index] = build; }

        // Removes the loaded scene and builds the level anew; as in Unity, Awake and OnEnable run
        // once the whole scene is built.
        public static void LoadLevel(int index)
        {
            foreach (GameObject o in objects.Where(o => o.inScene && o.transform.parent == null).ToList())
                Kill(o);
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            contacts.Clear();
            awakeQueue = new List<Component>();
            levels[index]();
            List<Component> built = awakeQueue;
            awakeQueue = null;
            built.ForEach(Awaken);
            Application.loadedLevel = index;
            FlushDestroyed();
        }

        // A prefab is outside the scene: its scripts never run and tag searches never find it.
        public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

        // Input for the next frame.
        public static void ClickFire1(float x, float y) { Input.fire1 = true; Input.mousePosition = new Vector3(x, y, 0); }
        public static void Touch(float x, float y) { Input.touch = new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) }; Input.touchCount = 1; }

        // One frame of 1/30 s times Time.timeScale.
        public static void Frame()
        {
            float dt = Time.deltaTime;
            time += dt;
            realTime += 1 / 30.0;
            if (Time.timeScale > 0)
            {
                Running().ForEach(StartOnce);
                // Physics and its Enter messages run once a frame, before FixedUpdate. Unity calls
                // FixedUpdate before each fixed physics step and may run several steps, or none,
                // in a frame.
                Physics(dt);
                Running().ForEach(b => Call(b, "FixedUpdate", false, null));
            }
            Running().ForEach(StartOnce);
            Running().ForEach(b => Call(b, "Update", false, null));
            foreach (Coroutine c in coroutines.ToList())
                if (!c.stopped && c.owner && time >= c.wakeAt - 1e-6)
                    Step(c);
            coroutines.RemoveAll(c => c.stopped || !c.owner);
            Input.fire1 = false;
            Input.touchCount = 0;
            FlushDestroyed();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
        }

        static List<GameObject> Live() { return objects.Where(o => o.inScene && o.activeInHierarchy).ToList(); }
        static List<MonoBehaviour> Running() { return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList(); }

        static void StartOnce(MonoBehaviour b)
        {
            if (b.started || b.destroyed)
                return;
            b.started = true;
            Call(b, "Start", false, null);
        }

        // Gravity, then velocity moves each non-kinematic body; then the enter messages for the
        // boxes that begin to overlap.
        static void Physics(float dt)
        {
            List<GameObject> live = Live();
            // Bodies only fall and drift. Unlike Unity, nothing pushes overlapping colliders
            // apart, and no Stay or Exit messages are ever sent.
            foreach (Rigidbody2D body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()).Where(r => !r.isKinematic))
            {
                body.velocity = body.velocity + new Vector2(0, -9.81f) * dt;
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
            }
            List<BoxCollider2D> boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Rigidbody2D ra = a.GetComponent<Rigidbody2D>(), rb = b.GetComponent<Rigidbody2D>();
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool meet = trigger ? ra || rb : (ra && !ra.isKinematic) || (rb && !rb.isKinematic);
                    if (!meet || a.gameObject == b.gameObject || !Overlap(a, b))
                        continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b)))
                        continue;
                    if (trigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", true, b);
                        Send(b.gameObject, "OnTriggerEnter2D", true, a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", true, new Collision2D(b));
                        Send(b.gameObject, "OnCollisionEnter2D", true, new Collision2D(a));
                    }
                }
            contacts = now;
        }

        /// <summary>
        /// Boxes are compared as axis-aligned and ignore rotation, unlike Unity's box colliders,
        /// which turn with their object.
        /// </summary>
        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x * Math.Abs(sa.x) + b.size.x * Math.Abs(sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < a.size.y * Math.Abs(sa.y) + b.size.y * Math.Abs(sb.y);
        }

        // Awake and OnEnable run at once, or after the scene is built while one is loading.
        internal static void Awaken(Component component)
        {
            if (awakeQueue != null)
                awakeQueue.Add(component);
            else if (component is MonoBehaviour b && !b.destroyed)
            {
                Call(b, "Awake", false, null);
                if (b.enabled)
                    Call(b, "OnEnable", false, null);
            }
        }

        internal static void Awaken(GameObject o)
        {
            o.components.ToList().ForEach(Awaken);
            o.transform.children.ToList().ForEach(child => Awaken(child.gameObject));
        }

        // A copy of the object with its children and its components' field values.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            // Fields are copied shallowly, so a field that points into the original's hierarchy
            // still points there. Unity's Instantiate redirects such references to the copy.
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components)
            {
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, copy.transform);
            return copy;
        }

        static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Kill(o);
            }
        }

        static void Kill(Object o)
        {
            if (!o)
                return;
            if (o is GameObject go)
            {
                go.transform.children.ToList().ForEach(child => Kill(child.gameObject));
                go.components.ToList().ForEach(Kill);
                go.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                return;
            }
            Component c = (Component)o;
            if (c is MonoBehaviour b)
            {
                if (b.enabled)
                    Call(b, "OnDisable", false, null);
                Call(b, "OnDestroy", false, null);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = (IEnumerator)Find(owner.GetType(), methodName, false).Invoke(owner, null) };
            coroutines.Add(c);
            Step(c);
        }

        static void Step(Coroutine c)
        {
            // Only WaitForSeconds delays a routine. Any other yielded value resumes it the next
            // frame, whereas Unity waits until a yielded nested coroutine has finished.
            if (!c.routine.MoveNext())
                c.stopped = true;
            else
                c.wakeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        // Calls the method of that name on every script of the object, the value converted to its
        // parameter's type; with no receiver, nothing happens.
        internal static void Send(GameObject o, string methodName, bool hasValue, object value)
        {
            // Unity's SendMessage reports an error by default when no script has the method; this
            // Send stays silent.
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                Call(b, methodName, hasValue, value);
        }

        static void Call(MonoBehaviour b, string methodName, bool hasValue, object value)
        {
            MethodInfo m = Find(b.GetType(), methodName, hasValue);
            if (m == null)
                return;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type type = m.GetParameters()[0].ParameterType;
                args = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
            }
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static MethodInfo Find(Type type, string name, bool oneParameter)
        {
            if (methods.TryGetValue((type, name, oneParameter), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= (oneParameter ? 1 : 0));
            return methods[(type, name, oneParameter)] = found;
        }
    }

    internal class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
