// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ and example/
// call. It is not the engine and draws nothing; objects, the frame loop, box physics, input and
// prefs are kept plainly in memory. Positions are world positions: a parent does not move its
// children. The host (example/) registers the scene builders and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public static Vector3 zero => new Vector3(0, 0);
        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 down => new Vector3(0, -1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// The comparison is exact, per component, whereas Unity's == on Vector3 treats vectors
        /// within a tiny distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }
    public struct Quaternion { public static Quaternion identity => new Quaternion(); }
    public struct Ray { public Vector3 origin, direction; }
    public struct RaycastHit { public Collider collider; }
    public enum KeyCode { Space }
    public class Collision { public Collider collider; }
    public class WaitForSeconds { public readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class AsyncOperation { }

    public class Object
    {
        public string name;
        // A copy of a GameObject and its components, active even where the template is not.
        public static T Instantiate<T>(T original) where T : Object
        {
            var o = original as GameObject;
            var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
            copy.transform.position = o.transform.position;
            copy.transform.localScale = o.transform.localScale;
            foreach (var c in o.components) copy.Attach(c.Copy());
            return copy as T;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            (copy as GameObject).transform.position = position;
            return copy;
        }
        public static void Destroy(Object obj) => Engine.Destroy(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed;
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets the flag. No OnEnable or OnDisable is ever sent, and a first Awake waits
        /// for the next Engine.Frame, whereas Unity calls these during SetActive.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string t) => tag == t;
        /// <summary>
        /// The new component's Awake and Start wait for the next Engine.Frame, whereas Unity runs
        /// Awake inside AddComponent when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => Attach(new T()) as T;
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awake, started;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        internal Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.awake = c.started = false;
            return c;
        }
    }
    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void Invoke(string method, float time) => Engine.invokes.Add((this, method, Time.time + time));
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Transform parent;
        readonly List<Transform> children = new List<Transform>();
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) => position += translation;
        /// <summary>
        /// worldPositionStays is ignored, and the position stays the same either way.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
        public void SetAsLastSibling() => SetParent(parent, true);
    }

    public class Rigidbody : Component { public Vector3 velocity; }
    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    // Every collider is a box: its centre at the position, its size the localScale.
    public class Collider : Component
    {
        internal bool Touches(Collider o, float margin, bool alongY)
        {
            for (int i = 0; i < 3; i++)
                if ((i != 1 || alongY) && Math.Abs(transform.position[i] - o.transform.position[i]) > (transform.localScale[i] + o.transform.localScale[i]) / 2 + margin)
                    return false;
            return true;
        }
        internal float top => transform.position.y + transform.localScale.y / 2;
    }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class CharacterController : Collider
    {
        public bool isGrounded;
        public Vector3 velocity;
        // Moves by motion; landing on the top of a collider that the bottom crosses going down.
        public void Move(Vector3 motion)
        {
            var from = transform.position;
            float bottom = top - transform.localScale.y;
            transform.position += motion;
            var floor = motion.y >= 0 ? null : Engine.Colliders().Where(c => c.gameObject != gameObject && Touches(c, -0.001f, false)
                && bottom >= c.top - 0.01f && top - transform.localScale.y < c.top).OrderBy(c => -c.top).FirstOrDefault();
            isGrounded = floor != null;
            if (isGrounded) transform.position.y = floor.top + transform.localScale.y / 2;
            velocity = Time.deltaTime > 0 ? (transform.position - from) * (1 / Time.deltaTime) : Vector3.zero;
        }
    }

    public class Camera : Behaviour
    {
        // Screen point (x, y) is the world point x, y units from the camera, looking along +z.
        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = transform.position + new Vector3(p.x, p.y), direction = new Vector3(0, 0, 1) };
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        // The nearest active collider under the ray.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (var c in Engine.Colliders())
            {
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float lo = c.transform.position[i] - c.transform.localScale[i] / 2, hi = lo + c.transform.localScale[i];
                    if (direction[i] == 0) { if (origin[i] < lo || origin[i] > hi) near = float.MaxValue; continue; }
                    float a = (lo - origin[i]) / direction[i], b = (hi - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && near < best) { best = near; hit.collider = c; }
            }
            return hit.collider != null;
        }
    }

    // Set by the host for one frame; Engine.Frame clears the buttons and keys at its end.
    public static class Input
    {
        public static bool mouseHeld, mouseDown;
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axis) => axis == "Fire1" && mouseHeld ? 1 : 0;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    // Kept in memory for the program's run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.pending = index;
    }
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
    // Stands in for the sign-in and leaderboard service.
    public static class Social
    {
        public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard asked for: nobody is signed in");
    }

    // The frame loop that the host calls, one fixed step a frame.
    public static class Engine
    {
        public static float step = 0.02f;
        public static int scene = -1, pending = -1;
        static int frame;
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame()
        {
            if (pending >= 0) Load();
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            frame++;
            foreach (var c in components.ToList())
                if (!c.awake && c.gameObject.activeInHierarchy) { c.awake = true; Call(c, "Awake"); }
            foreach (var c in components.ToList())
                if (c.awake && !c.started && Live(c)) { c.started = true; Call(c, "Start"); }
            Each("FixedUpdate");
            // Only velocity moves a Rigidbody here: no gravity is added and no collider stops it,
            // unlike Unity's Rigidbody.
            foreach (var rb in components.OfType<Rigidbody>().Where(Live).ToList()) rb.transform.position += rb.velocity * Time.deltaTime;
            Collide();
            Each("Update");
            foreach (var co in coroutines.ToList())
                if (co.frame <= frame && co.due <= Time.time && coroutines.Remove(co) && !co.owner.gameObject.destroyed) Resume(co.owner, co.routine);
            foreach (var i in invokes.ToList())
                if (i.due <= Time.time && invokes.Remove(i) && !i.owner.gameObject.destroyed) Call(i.owner, i.method);
            Input.mouseHeld = Input.mouseDown = false;
            Input.keys.Clear();
        }

        // Every object goes, with its coroutines and Invokes; the registered builder makes the scene.
        static void Load()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); touching.Clear();
            scene = pending;
            pending = -1;
            builders[scene]();
        }

        static bool Live(Component c) => !c.gameObject.destroyed && c.gameObject.activeInHierarchy && (c as Behaviour)?.enabled != false;
        static void Each(string method)
        {
            foreach (var c in components.ToList()) if (c.started && Live(c)) Call(c, method);
        }
        internal static IEnumerable<Collider> Colliders() => components.OfType<Collider>().Where(Live);

        // One OnCollisionEnter / OnCollisionExit to both objects when their boxes start or stop touching.
        static void Collide()
        {
            // Any two objects with live colliders get the messages, with no Rigidbody needed,
            // whereas Unity sends OnCollisionEnter only when one of the pair has a non-kinematic
            // Rigidbody.
            var bodies = Colliders().GroupBy(c => c.gameObject).ToList();
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    if (bodies[i].Any(a => bodies[j].Any(b => a.Touches(b, 0.01f, true)))) now.Add((bodies[i].Key, bodies[j].Key));
            foreach (var (a, b) in now.Except(touching)) Tell(a, b, "OnCollisionEnter");
            foreach (var (a, b) in touching.Except(now)) Tell(a, b, "OnCollisionExit");
            touching = now;
        }
        static void Tell(GameObject a, GameObject b, string method)
        {
            foreach (var c in a.components.ToList()) Call(c, method, new Collision { collider = b.GetComponent<Collider>() });
            foreach (var c in b.components.ToList()) Call(c, method, new Collision { collider = a.GetComponent<Collider>() });
        }

        // Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, any other yield a frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame + 1));
        }

        // Lifecycle methods and Invokes are found by name, private ones too.
        internal static void Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>
        /// Destruction takes effect at once and no OnDestroy is sent, whereas Unity destroys at the
        /// end of the frame and calls OnDestroy.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is Component c) { c.gameObject.components.Remove(c); components.Remove(c); return; }
            var o = (GameObject)obj;
            o.destroyed = true;
            objects.Remove(o);
            o.transform.SetParent(null, true);
            foreach (var d in o.components) components.Remove(d);
            while (o.transform.childCount > 0) Destroy(o.transform.GetChild(0).gameObject);
        }
    }
}
