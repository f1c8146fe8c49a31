// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Analytics,
// UnityEngine.Advertisements): objects keep their state, Engine.Step runs one frame, services print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects can be copied here (anything else fails at o.name), and each
            // component is a shallow copy whose arrays and references stay shared with the
            // original; Unity instantiates any Object and clones its child hierarchy.
            GameObject o = original as GameObject, copy = new GameObject(o.name + "(Clone)") { tag = o.tag, activeSelf = o.activeSelf };
            copy.components.Clear();
            foreach (Component c in o.components)
                copy.Attach((Component)c.MemberwiseClone());
            return copy as T;
        }

        /// <summary>
        /// The stub removes only a GameObject and does so at once; Unity also destroys components
        /// and waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) { GameObject.all.Remove(obj as GameObject); }
    }

    public class GameObject : Object
    {
        public static List<GameObject> all = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf = true;

        public GameObject(string name = "GameObject") { this.name = name; all.Add(this); AddComponent<Transform>(); }
        public Transform transform => (Transform)components[0];
        public bool active { get => activeSelf; set => activeSelf = value; }
        public void SetActive(bool value) { activeSelf = value; }
        /// <summary>
        /// An undefined tag simply finds nothing here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.Find(o => o.tag == tag && o.activeSelf);
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            foreach (FieldInfo f in c.GetType().GetFields())
                if (f.FieldType.IsArray && f.GetValue(c) == null)
                    f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            // Awake runs at once, even on an inactive object; Unity waits until the object is
            // activated.
            Engine.Call(c, "Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { internal bool started; }

    // The engine's loop: Start once, then FixedUpdate and Update of every active object, by name.
    public static class Engine
    {
        public static void Step()
        {
            // FixedUpdate runs exactly once per step here, while Unity runs it zero or more times
            // per frame by fixed time step. Only the object's own activeSelf is checked, not its
            // parents or an enabled flag.
            foreach (string m in new[] { "Start", "FixedUpdate", "Update" })
                foreach (GameObject o in GameObject.all.ToArray())
                    foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                        if (o.activeSelf && GameObject.all.Contains(o) && b.started == (m != "Start"))
                        {
                            b.started = true;
                            Call(b, m);
                        }
            Input.anyKey = false;
            Input.touches = new Touch[0];
        }

        public static void Call(Component c, string method)
        {
            try { c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.Log(c.GetType().Name + "." + method + ": " + e.InnerException.Message); }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // The parent's scale is ignored here, while Unity applies it to child positions.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Undo(value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : new Quaternion { e = value.e - parent.rotation.e };
        }
    }

    public class Camera : Component { public float depth; }
    public class Animation : Component { }

    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0f;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z) < 9.99999944E-11f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => 0;
        public override string ToString() => $"({x}, {y}, {z})";
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    }

    // Keeps its Euler angles (degrees, applied z, x, then y); products add them.
    public struct Quaternion
    {
        internal Vector3 e;
        public Vector3 eulerAngles { get => new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); set => e = value; }
        static float Wrap(float a) => (a % 360 + 360) % 360;
        static float Turn(float a, float b, float t) => Mathf.Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t);

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { e = new Vector3(Turn(a.e.x, b.e.x, t), Turn(a.e.y, b.e.y, t), Turn(a.e.z, b.e.z, t)) };
        /// <summary>
        /// Adding Euler angles matches Unity's rotation product only when both rotations turn about
        /// one axis.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { e = a.e + b.e };
        public static Vector3 operator *(Quaternion q, Vector3 v) => Rot(Rot(Rot(v, q.e.z, 2), q.e.x, 0), q.e.y, 1);
        internal Vector3 Undo(Vector3 v) => Rot(Rot(Rot(v, -e.y, 1), -e.x, 0), -e.z, 2);

        static Vector3 Rot(Vector3 v, float degrees, int axis)
        {
            float r = degrees * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
            return axis == 0 ? new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c)
                : axis == 1 ? new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s)
                : new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    [Serializable]
    public class Material
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Texture : Object { }

    [Serializable]
    public class Sprite { public string name; }

    public static class Resources
    {
        /// <summary>
        /// Never null here: any path gives a Texture named after it, while Unity returns null when
        /// no asset exists at that path.
        /// </summary>
        public static Object Load(string path) => new Texture { name = path };
    }

    public class WWW
    {
        public string text;
        public bool isDone = true;
        public WWW(string url) { text = File.ReadAllText(url.Substring("file://".Length)); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory and lost when the process ends; Unity saves them to disk.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath = Directory.CreateTempSubdirectory("persistent").FullName;
        public static string loadedLevelName = "";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isMobilePlatform;
        public static void LoadLevelAsync(string level) { loadedLevelName = level; Debug.Log("Loading level " + level); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static bool anyKey;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time { public static float deltaTime = 0.02f; }

    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Image : Component { public Sprite sprite; public Color color = Color.white; }
    public class Button : Component { public bool interactable = true; }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string name, IDictionary<string, object> data) =>
            Debug.Log("Analytics " + name + ": " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Ad " + placementId + ": " + result);
            // The result comes from the static field above, and the callback runs before Show
            // returns; Unity Ads reports the outcome after the ad closes.
            options?.resultCallback?.Invoke(result);
        }
    }
}
