// Stand-in for the Unity 4.6 engine (not Unity's code): the scene and the frame loop, which the start drives.
// It is not part of the engine's scripting API: the start registers scenes, runs frames, feeds keys and clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly List<Object> doomed = new List<Object>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<(string kind, string text)> drawn = new List<(string kind, string text)>();
        static bool loading;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static List<(string kind, string text)> drawing = new List<(string kind, string text)>();
        internal static string level = "", pendingLevel, click;

        // The frame time that Time.deltaTime gives.
        public static float FrameTime { get; set; } = 0.02f;

        // The GUI calls of the last frame: ("button", label), ("box", text) or ("texture", null).
        public static IReadOnlyList<(string kind, string text)> Gui { get { return drawn; } }

        // What Application.LoadLevel(name) builds; the objects it makes wake once all of them exist.
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // An object held outside the scene: never found, never updated; Instantiate brings in copies.
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static void Clear()
        {
            foreach (GameObject g in roots.ToList())
                MarkDestroyed(g);
            roots.Clear();
            scenes.Clear();
            doomed.Clear();
            touching.Clear();
            PlayerPrefs.ints.Clear();
            Input.held = new HashSet<string>();
            Input.before = new HashSet<string>();
            drawing = new List<(string kind, string text)>();
            drawn = drawing;
            level = "";
            pendingLevel = click = null;
            FrameTime = 0.02f;
            GUI.skin = null;
        }

        // One frame with these keys held and, where given, the GUI button with this label clicked.
        public static void Frame(IEnumerable<string> keys = null, string clickLabel = null)
        {
            Input.before = Input.held;
            Input.held = new HashSet<string>(keys ?? Enumerable.Empty<string>());
            click = clickLabel;
            drawing = new List<(string kind, string text)>();
            foreach (Component c in SceneComponents().ToList())
                if (c.awoken && !c.started && Live(c))
                {
                    c.started = true;
                    Send(c, "Start", null);
                }
            Collide();
            Each("Update");
            foreach (NavMeshAgent a in SceneComponents().OfType<NavMeshAgent>().ToList())
                if (a.enabled && a.destination.HasValue)
                {
                    Vector3 to = a.destination.Value - a.transform.position;
                    float step = a.speed * FrameTime;
                    // The agent moves straight at a constant speed with no acceleration and
                    // nothing in its way, and it stops exactly on the destination; Unity's agent
                    // accelerates and follows a NavMesh path.
                    a.transform.position = to.magnitude <= step ? a.destination.Value : a.transform.position + to * (step / to.magnitude);
                }
            Each("OnGUI");
            foreach (Object o in doomed.ToList())
                Kill(o);
            doomed.Clear();
            if (pendingLevel != null)
                Load();
            drawn = drawing;
            click = null;
        }

        static void Each(string message)
        {
            foreach (Component c in SceneComponents().ToList())
                if (c.started && Live(c))
                    Send(c, message, null);
        }

        static bool Live(Component c)
        {
            return !c.destroyed && c.owner.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
        }

        // Capsules overlap when their centres are closer than the sum of their radii.
        static void Collide()
        {
            List<CapsuleCollider> colliders = SceneComponents().OfType<CapsuleCollider>().OrderBy(c => c.id).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CapsuleCollider a = colliders[i], b = colliders[j];
                    if (a.owner != b.owner && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now)
            {
                bool first = !touching.Contains((a, b));
                // Messages go out whether or not either object has a Rigidbody, while Unity sends
                // trigger and collision messages only when one of the pair has one.
                if (a.isTrigger || b.isTrigger)
                {
                    if (first)
                        Touch(a, b, "OnTriggerEnter");
                    Touch(a, b, "OnTriggerStay");
                }
                else if (first)
                {
                    // Only OnCollisionEnter is sent here, while Unity also sends OnCollisionStay
                    // and OnCollisionExit.
                    SendAll(a.owner, "OnCollisionEnter", new Collision { gameObject = b.owner });
                    SendAll(b.owner, "OnCollisionEnter", new Collision { gameObject = a.owner });
                }
            }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed)
                    Touch(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Touch(Collider a, Collider b, string message)
        {
            SendAll(a.owner, message, b);
            SendAll(b.owner, message, a);
        }

        static void SendAll(GameObject g, string message, object value)
        {
            foreach (Component c in g.components.ToList())
                Send(c, message, new[] { value });
        }

        internal static void Broadcast(GameObject g, string message, object[] args)
        {
            bool received = false;
            foreach (GameObject o in Tree(g).ToList())
                foreach (Component c in o.components.ToList())
                    received |= Send(c, message, args);
            if (!received)
                Debug.Log("BroadcastMessage " + message + " has no receiver!");
        }

        // Calls the script's method of that name with zero or one parameter, whatever it returns.
        internal static bool Send(Component c, string message, object[] args)
        {
            if (!(c is MonoBehaviour))
                return false;
            MethodInfo m = Method(c.GetType(), message, args != null);
            if (m == null)
                return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                m.Invoke(c, ps.Length == 0 ? null : new[] { Convert(args[0], ps[0].ParameterType) });
            }
            catch (Exception e)
            {
                Debug.Log((e.InnerException ?? e).ToString());
            }
            return true;
        }

        static MethodInfo Method(Type type, string name, bool withArgument)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name, withArgument), out m))
            {
                m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x => x.Name == name && x.GetParameters().Length <= (withArgument ? 1 : 0))
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, name, withArgument)] = m;
            }
            return m;
        }

        // A number is converted to the parameter's numeric type, a fraction cut off for an integer.
        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value) || !(value is IConvertible) || !type.IsPrimitive)
                return value;
            TypeCode code = Type.GetTypeCode(type);
            if ((value is float || value is double) && code >= TypeCode.SByte && code <= TypeCode.UInt64)
                value = Math.Truncate(System.Convert.ToDouble(value));
            return System.Convert.ChangeType(value, type);
        }

        internal static void Wake(GameObject g)
        {
            foreach (GameObject o in Tree(g).ToList())
                if (!o.destroyed && o.activeInHierarchy)
                    foreach (Component c in o.components.ToList())
                        if (!c.awoken)
                        {
                            c.awoken = true;
                            Send(c, "Awake", null);
                        }
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = OwnerOf(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    // Every public non-readonly field is copied, even one marked NonSerialized,
                    // and no private field is copied, while Unity's Instantiate copies what
                    // serialization covers, including private fields marked SerializeField.
                    foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        if (!f.IsInitOnly)
                            f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
                    FillSerializable((Component)pair.Value);
                }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            roots.Add(copy);
            if (!loading)
                Wake(copy);
            return map[original];
        }

        static GameObject Clone(GameObject g, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(g.name, false) { tag = g.tag, isStatic = g.isStatic, activeSelf = g.activeSelf };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            foreach (Component c in g.components)
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType());
                    n.owner = copy;
                    copy.components.Add(n);
                    map[c] = n;
                }
            foreach (Transform child in g.transform.children)
            {
                Transform t = Clone(child.gameObject, map).transform;
                t.parentTransform = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }

        // References inside the copied object point at the copy; a serializable class is copied too.
        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null))
                return map.TryGetValue(o, out mapped) ? mapped : o;
            Array a = value as Array;
            if (a != null)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            return value != null && Serializable(value.GetType()) ? memberwiseClone.Invoke(value, null) : value;
        }

        static bool Serializable(Type t)
        {
            return t.IsClass && !t.IsArray && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        // As the engine's serializer does, a public field of a serializable class is never null.
        internal static void FillSerializable(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (Serializable(f.FieldType) && f.GetValue(c) == null)
                    f.SetValue(c, RuntimeHelpers.GetUninitializedObject(f.FieldType));
        }

        internal static void Destroy(Object o)
        {
            if (!ReferenceEquals(o, null) && !doomed.Contains(o))
                doomed.Add(o);
        }

        static void Kill(Object o)
        {
            GameObject g = o as GameObject;
            if (g == null)
            {
                Component c = (Component)o;
                c.destroyed = true;
                c.owner.components.Remove(c);
                return;
            }
            if (g.transform.parent != null)
                g.transform.parent.children.Remove(g.transform);
            else
                roots.Remove(g);
            MarkDestroyed(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (GameObject o in Tree(g))
            {
                o.destroyed = true;
                foreach (Component c in o.components)
                    c.destroyed = true;
            }
        }

        static void Load()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject g in roots.ToList())
                if (!g.keep)
                    Kill(g);
            touching.Clear();
            level = name;
            Action build;
            loading = true;
            if (scenes.TryGetValue(name, out build))
                build();
            loading = false;
            foreach (GameObject g in roots.ToList())
                Wake(g);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToList().SelectMany(Tree).Where(g => !g.destroyed && g.activeInHierarchy);
        }

        internal static IEnumerable<Component> SceneComponents()
        {
            return SceneObjects().SelectMany(g => g.components.ToList());
        }

        // The object, then its children and theirs, depth first.
        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        internal static GameObject OwnerOf(Object o)
        {
            return o as GameObject ?? ((Component)o).gameObject;
        }

        internal static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }
    }
}
