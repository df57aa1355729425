// Stand-in for the Unity 4.6 engine (not Unity's code): the built-in components and services that src/ uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        public Rigidbody attachedRigidbody { get { return rigidbody; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    // Keeps the parameters set on it; there is no animation.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    // Moves its object straight toward the destination, speed units a second (see Engine.Frame).
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, acceleration = 8;
        internal Vector3? destination;

        /// <summary>
        /// Always returns true in this stub, while Unity's returns false when the destination
        /// cannot be requested, for example when the agent is off the NavMesh.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }

    public class NavMeshPath
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

        // There is no screen projection: the ray leaves the camera along its facing.
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = transform.position, direction = transform.forward }; }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // Casts against the capsule colliders of the scene, taken as spheres of their radius.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = ray.direction;
            dir.Normalize();
            float best = distance;
            bool hit = false;
            foreach (CapsuleCollider c in Engine.SceneComponents().OfType<CapsuleCollider>())
            {
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = toCentre.x * dir.x + toCentre.y * dir.y + toCentre.z * dir.z;
                float off = (toCentre - dir * along).magnitude;
                if (off > c.radius)
                    continue;
                float t = along - (float)Math.Sqrt(c.radius * c.radius - off * off);
                if (t >= 0 && t <= best)
                {
                    best = t;
                    hit = true;
                    hitInfo.point = ray.origin + dir * t;
                }
            }
            return hit;
        }
    }

    public class GUIText : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUISkin : Object
    {
    }

    public class Texture : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Time
    {
        /// <summary>
        /// A fixed FrameTime in this stub, while Unity gives the measured duration of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    // Keys are named as the engine names them ("up", "space", "1", "escape"); the start feeds them to Engine.Frame.
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLowerInvariant()); }
        public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
        public static bool GetKeyUp(string name) { return !held.Contains(name) && before.Contains(name); }
        public static bool anyKeyDown { get { return held.Any(k => !before.Contains(k)); } }
        /// <summary>
        /// Always zero in this stub, so ScreenPointToRay gets no pointer; Unity gives the pointer's
        /// pixel position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static float GetAxis(string axisName)
        {
            if (axisName == "Vertical")
                return Axis("up", "w") - Axis("down", "s");
            if (axisName == "Horizontal")
                return Axis("right", "d") - Axis("left", "a");
            return 0;
        }

        static float Axis(string key, string other) { return GetKey(key) || GetKey(other) ? 1 : 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.level; } }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed in this stub, while Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    // Draws nothing: each call of the frame is kept for the start to show, and a button answers the start's click.
    public static class GUI
    {
        public static GUISkin skin { get; set; }

        public static void DrawTexture(Rect position, Texture image) { Engine.drawing.Add(("texture", null)); }

        public static void Box(Rect position, string text) { Engine.drawing.Add(("box", text)); }

        public static bool Button(Rect position, string text)
        {
            Engine.drawing.Add(("button", text));
            if (Engine.click != text)
                return false;
            Engine.click = null;
            return true;
        }

        public static void BeginGroup(Rect position) { }

        public static void EndGroup() { }
    }
}
