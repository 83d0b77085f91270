// Stand-in for the Unity engine (UnityEngine): objects, components, maths, time, saved prefs, levels, rays, sound and input, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;
        public virtual string name { get { return ownName; } set { ownName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = GameObject.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            live.Add(this);
        }

        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only the flag changes here; Unity would also call OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            if (component is Transform t)
            {
                t.parent = transform.parent;
                t.position = transform.position;
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            // Unity calls Awake before OnEnable; this stub never calls Awake at all.
            if (activeInHierarchy)
                Invoke(component, "OnEnable", null);
            return component;
        }

        public void SendMessage(string method, object value = null)
        {
            // A message with no receiver is silently dropped here, while Unity's default
            // RequireReceiver option logs an error.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Invoke(behaviour, method, value);
        }

        internal static IEnumerable<Component> ActiveComponents() { return live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList(); }

        public static GameObject Find(string name) { return live.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        internal static void Invoke(Component target, string method, object value)
        {
            var found = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (value == null ? 0 : 1));
            found?.Invoke(target, value == null ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// Inactive children are searched too, unlike Unity's GetComponentsInChildren, which skips
        /// inactive objects unless asked to include them.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(gameObject.components.OfType<T>());
            foreach (var child in transform.children)
                found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            // World position is the parent's plus the local offset, ignoring rotation and scale,
            // which Unity's Transform would apply.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) { return children[index]; }
        public Vector3 InverseTransformPoint(Vector3 point) { return point - position; }
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public class Material : Object { public Color color = Color.white; }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
        public static float Round(float f) { return (float)Math.Round(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1;
    }

    public static class PlayerPrefs
    {
        const string Saved = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            return values ??= File.Exists(Saved)
                ? File.ReadAllLines(Saved).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key) { return Values().TryGetValue(key, out var value) ? value : 0; }

        /// <summary>
        /// Each call rewrites the whole file at once; Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(Saved, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(Saved);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum KeyCode { Escape }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class AsyncOperation { public float progress; internal int level; }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; private set; }
        public static string openedURL;
        public static bool quit;

        public static void LoadLevel(int level)
        {
            // The old scene is torn down and the new one built at once, with no OnDisable or
            // OnDestroy calls; Unity finishes a load in the next frame.
            foreach (var gameObject in GameObject.live)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            GameObject.live.Clear();
            loadedLevel = level;
            Time.timeSinceLevelLoad = 0;
            Host.Build(level);
        }

        /// <summary>
        /// Progress jumps to 1 at the next Host.Frame, whose end loads the level; Unity loads in
        /// the background over several frames.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(int level) { return Host.pending = new AsyncOperation { level = level }; }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
            openedURL = url;
        }

        /// <summary>
        /// Only logs and sets a flag; on a device, Unity would close the app.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quit = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var name = Path.GetFileName(path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
                return null;
            // Only a blank object of the type, named after the file, comes back; Unity would load
            // the asset's content.
            var loaded = (Object)Activator.CreateInstance(type, true);
            loaded.name = name;
            return loaded;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource.PlayOneShot " + clip?.name); }
    }

    public static class AudioListener { public static float volume = 1; }

    public class Collider : Component { public Vector3 size = new Vector3(1, 1, 1); }
    public class WheelCollider : Collider { }
    public class Collision { public GameObject gameObject; }
    public class Rigidbody : Component { public Vector3 velocity; }
    public class Camera : Component { }
    public struct RaycastHit { public Collider collider; }

    public static class Physics
    {
        /// <summary>
        /// Colliders are axis-aligned boxes of their size around their position, ignoring rotation
        /// and actual shape, unlike Unity's physics.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            var length = direction.magnitude;
            var d = direction * (1 / length);
            var nearest = maxDistance;
            foreach (var collider in GameObject.ActiveComponents().OfType<Collider>())
            {
                if (collider is WheelCollider)
                    continue;
                var min = collider.transform.position - collider.size * 0.5f;
                var max = collider.transform.position + collider.size * 0.5f;
                if (Inside(origin.x, min.x, max.x) && Inside(origin.y, min.y, max.y) && Inside(origin.z, min.z, max.z))
                    continue;
                float near = 0, far = float.MaxValue;
                if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
                    && Slab(origin.z, d.z, min.z, max.z, ref near, ref far) && near <= nearest)
                {
                    nearest = near;
                    hit.collider = collider;
                }
            }
            return hit.collider != null;
        }

        static bool Inside(float v, float min, float max) { return v >= min && v <= max; }

        static bool Slab(float origin, float d, float min, float max, ref float near, ref float far)
        {
            if (d == 0)
                return Inside(origin, min, max);
            float t1 = (min - origin) / d, t2 = (max - origin) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public class SerializeField : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order) { }
    }

    public struct UIVertex { public Vector3 position; }
}
