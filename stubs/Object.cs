// Stand-in for the Unity 4.6 engine (not Unity's code): objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal string name;
        internal bool destroyed;

        public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target) { Engine.Root(Engine.OwnerOf(target)).keep = true; }

        public static Object FindObjectOfType(Type type) { return Engine.SceneComponents().FirstOrDefault(type.IsInstanceOfType); }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
        public Light light { get { return (Light)GetComponent(typeof(Light)); } }
        public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object value) { owner.BroadcastMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, keep;

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag is set that the project does
        /// not define.
        /// </summary>
        public string tag = "Untagged";
        public bool isStatic;
        public readonly Transform transform;

        // For the start's scene builders: a new object stands at the scene's root until it is parented.
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            if (inScene)
                Engine.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        // For the start's scene builders; the component wakes with its scene, or when its object is instantiated.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { owner = this };
            Engine.FillSerializable(c);
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && Engine.roots.Contains(Engine.Root(this)))
                Engine.Wake(this);
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public Component GetComponentInChildren(Type type)
        {
            return Engine.Tree(this).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void BroadcastMessage(string methodName) { Engine.Broadcast(this, methodName, null); }

        public void BroadcastMessage(string methodName, object value) { Engine.Broadcast(this, methodName, new[] { value }); }

        /// <summary>
        /// The name is compared whole here, whereas Unity reads a name that contains '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Engine.SceneObjects().FirstOrDefault(g => g.name == name); }

        /// <summary>
        /// A tag that is not defined gives null here (and an empty array below), while Unity throws
        /// a UnityException for such a tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.SceneObjects().FirstOrDefault(g => g.tag == tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(g => g.tag == tag).ToArray(); }
    }

    // Enumerates its direct children; children keep their place relative to their parent.
    public sealed class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        internal Transform parentTransform;

        // For the start's scene builders; the world position stays as it was.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Engine.roots.Remove(owner);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else
                    Engine.roots.Add(owner);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // Only rotation and translation are composed here; unlike Unity's transform there is
            // no scale, so a parent's scale never stretches a child's offset.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : Quaternion.Multiply(parent.rotation, localRotation); }
            set { localRotation = parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(parent.rotation), value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.magnitude > 1e-5f)
                forward = dir;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = Quaternion.Multiply(localRotation, Quaternion.Euler(xAngle, yAngle, zAngle)); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
