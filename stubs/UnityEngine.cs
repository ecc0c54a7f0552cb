// Stand-in for the engine (UnityEngine): objects, components, the Awake/Start/Update cycle, coroutines, Invoke,
// Destroy, Instantiate and messages. The engine is not on these machines and is not rebuilt: this plain stand-in
// lets the scripts run. It has no physics and draws nothing; the host drives it through Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's object model and player loop so the scripts can run without the
    /// engine. Objects, components and transforms form a parent–child tree, and the static Engine
    /// class holds the shared state: the live objects, the kept objects, timers, coroutines and
    /// pending destroys. The host calls BeginLoad, then EndLoad, then Frame once for each frame.
    /// Awake runs by reflection when an object becomes active in a loaded scene, and Start runs
    /// before the script's first Update or contact. Messages, Invoke, Start and Update all go
    /// through one reflective Call, which logs a script's exception and carries on. Invoke timers,
    /// coroutine waits and delayed destroys count down in scaled time inside Frame.
    /// </summary>
    public class Object
    {
        private static int nextId;
        private readonly int id = ++nextId;
        internal bool destroyed;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return id;
        }

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static void Destroy(Object obj)
        {
            Engine.ScheduleDestroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            Engine.kept.Add(go.transform.root.gameObject);
        }

        /// <summary>
        /// Copies the object with its children and components. Public fields are copied; a reference to an object
        /// inside the copied hierarchy points at the copy. Awake runs on the copy's active scripts at once.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Engine.CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            // Only public fields are copied here, whatever their type. Unity also copies private
            // fields marked SerializeField, and it leaves out public fields whose types it cannot
            // serialize.
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        field.SetValue(pair.Value, Engine.Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awaken(copy);
            return original is GameObject ? copy : map[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// SetActive sends no OnEnable or OnDisable here, unlike Unity. Turning an object on only
        /// runs Awake on scripts that have not had it yet.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Engine.Awaken(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from
        /// FindGameObjectWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine. The routine still runs at
        /// once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, left = time, frame = Engine.frameCount });
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform root { get { return parent == null ? this : parent.root; } }

        /// <summary>
        /// Children move and turn with their parent (scale is not applied to positions here).
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = p;
                rotation = r;
            }
        }

        /// <summary>
        /// The children, as the engine's transform lists them.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        /// <summary>
        /// Only a direct child with exactly that name is found here. Unity also takes a path such
        /// as "a/b" to reach grandchildren.
        /// </summary>
        public Transform Find(string childName)
        {
            return children.FirstOrDefault(c => c.gameObject.name == childName);
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The stand-in's own calls for the host: load a scene, run frames, set the mouse, deliver messages and contacts.
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float left;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Timer> routines = new List<Timer>();
        private static readonly List<KeyValuePair<Object, Timer>> destroys = new List<KeyValuePair<Object, Timer>>();
        private static bool loading;
        internal static int frameCount;
        internal static string levelRequest;

        /// <summary>
        /// Every live object of the scene, active or not.
        /// </summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>
        /// Starts a scene: everything but the objects kept with DontDestroyOnLoad goes; Awake waits for EndLoad.
        /// With keepNothing the kept objects go too (a new start of the game).
        /// </summary>
        public static void BeginLoad(bool keepNothing = false)
        {
            if (keepNothing)
            {
                kept.Clear();
                timers.Clear();
                routines.Clear();
                destroys.Clear();
                LeanTween.tweens.Clear();
                Time.timeScale = 1;
            }
            foreach (GameObject go in objects.ToList())
            {
                if (go.transform.parent == null && !kept.Contains(go))
                {
                    DestroyNow(go);
                }
            }
            levelRequest = null;
            Time.timeSinceLevelLoad = 0;
            loading = true;
        }

        public static void EndLoad()
        {
            loading = false;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
            {
                Awaken(go);
            }
        }

        /// <summary>
        /// Takes the object and its children out of the scene, to be copied with Instantiate.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            objects.Remove(go);
            go.prefab = true;
            foreach (Transform child in go.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        /// <summary>
        /// The level that a script asked to load during the last frames, or null; asking clears it.
        /// </summary>
        public static string TakeLevelRequest()
        {
            string level = levelRequest;
            levelRequest = null;
            return level;
        }

        public static void SetMouse(Vector3 position, bool down, bool held, bool up)
        {
            Input.mousePosition = position;
            Input.down = down;
            Input.held = held;
            Input.up = up;
        }

        /// <summary>
        /// Runs one frame: Start, Update, moving bodies, Invoke, coroutines, tweens, then the destroys that are due.
        /// </summary>
        public static void Frame(float seconds)
        {
            // No FixedUpdate or LateUpdate is ever called here, unlike Unity's frame.
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            scripts.ForEach(Begin);
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.enabled && mb.started && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "Update", null, false);
                }
            }
            foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic).ToList())
            {
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
            }
            foreach (Timer timer in timers.ToList())
            {
                if (Due(timer) && timers.Remove(timer) && timer.owner != null)
                {
                    Call(timer.owner, timer.method, null, false);
                }
            }
            foreach (Timer routine in routines.ToList())
            {
                if (routine.owner == null)
                {
                    routines.Remove(routine);
                }
                else if (Due(routine))
                {
                    Resume(routine);
                }
            }
            LeanTween.Advance(Time.deltaTime);
            foreach (KeyValuePair<Object, Timer> pair in destroys.ToList())
            {
                if (Due(pair.Value))
                {
                    destroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        /// <summary>
        /// Runs Start once, before the script's first Update or contact.
        /// </summary>
        private static void Begin(MonoBehaviour mb)
        {
            if (mb.enabled && mb.awoken && !mb.started && mb.gameObject.activeInHierarchy)
            {
                mb.started = true;
                Call(mb, "Start", null, false);
            }
        }

        /// <summary>
        /// Counts a timer down in scaled time; one set during this frame first counts in the next.
        /// </summary>
        private static bool Due(Timer timer)
        {
            if (timer.frame == frameCount)
            {
                return false;
            }
            timer.left -= Time.deltaTime;
            return timer.left <= 0;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Timer t = new Timer { owner = owner, routine = routine };
            routines.Add(t);
            Resume(t);
        }

        private static void Resume(Timer t)
        {
            bool more;
            try
            {
                more = t.routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Report(t.owner, "coroutine", e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(t);
                return;
            }
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.left = wait == null ? 0 : wait.seconds;
            t.frame = frameCount;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj != null)
            {
                destroys.Add(new KeyValuePair<Object, Timer>(obj, new Timer { left = t, frame = t > 0 ? frameCount : -1 }));
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            objects.Remove(go);
            kept.Remove(go);
        }

        internal static void Awaken(GameObject go)
        {
            if (loading || go.prefab || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake", null, false);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Awaken(child.gameObject);
            }
        }

        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component copy = (Component)System.Activator.CreateInstance(c.GetType());
                    copy.gameObject = go;
                    go.components.Add(copy);
                    map[c] = copy;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        internal static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null) && map.ContainsKey(o))
            {
                return map[o];
            }
            System.Array array = value as System.Array;
            if (array != null)
            {
                System.Array copy = (System.Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Calls the method of that name on every script of the object, private and static ones too: with the
        /// argument where it takes one, bare where it takes none. False when no script has it.
        /// </summary>
        public static bool Send(GameObject go, string methodName, object value)
        {
            bool found = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                found |= Call(mb, methodName, value, true);
            }
            return found;
        }

        public static void Broadcast(string methodName, object value)
        {
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy).ToList())
            {
                Send(go, methodName, value);
            }
        }

        /// <summary>
        /// The physics' part: a and b touch. Each gets OnTriggerEnter2D with the other's collider and
        /// OnCollisionEnter2D. False when either has no enabled Collider2D.
        /// </summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>();
            Collider2D cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled)
            {
                return false;
            }
            a.components.Concat(b.components).OfType<MonoBehaviour>().ToList().ForEach(Begin);
            // Both messages go to both objects, whatever kind the colliders are. Unity sends
            // trigger messages only when one collider is a trigger, and collision messages only
            // when neither is.
            Send(a, "OnTriggerEnter2D", cb);
            Send(b, "OnTriggerEnter2D", ca);
            Send(a, "OnCollisionEnter2D", new Collision2D(b));
            Send(b, "OnCollisionEnter2D", new Collision2D(a));
            return true;
        }

        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// The script's method of that name (taking at most one argument), or null; looked up once a type.
        /// </summary>
        public static MethodInfo FindMethod(System.Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                found = methods[key] = LookUp(type, methodName);
            }
            return found;
        }

        private static MethodInfo LookUp(System.Type type, string methodName)
        {
            for (System.Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        private static bool Call(MonoBehaviour mb, string methodName, object value, bool withValue)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(m.IsStatic ? null : mb, m.GetParameters().Length == 1 ? new object[] { withValue ? value : null } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(mb, methodName, e.InnerException);
            }
            return true;
        }

        /// <summary>
        /// As the engine does, an exception in a script is logged and the game goes on.
        /// </summary>
        internal static void Report(MonoBehaviour mb, string methodName, System.Exception e)
        {
            System.Console.WriteLine("[exception] " + mb.GetType().Name + "." + methodName + ": " + e.GetType().Name + ": " + e.Message);
        }
    }
}
