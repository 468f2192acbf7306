// Stand-in for the Unity engine (UnityEngine and its SceneManagement, UI and EventSystems parts): a
// plain replacement with only the members that the game's scripts call, plus what the host program
// needs. It keeps the scene's objects and runs the scripts' own code; it draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Equals compares references only, so a destroyed object's Equals(null) is false here,
        /// while Unity's Equals treats a destroyed object as null, as == does.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        /// <summary>A deep copy of the object, its components' field values and its children, placed in the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original, null);
            copy.name = original.name + "(Clone)";
            // The rotation argument is ignored in this stub; Unity applies it to the copy.
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Destroys the object at the end of the frame; a GameObject takes its children.</summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null)) Engine.destroyQueue.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: unlike Unity, no OnEnable, OnDisable or first Awake is sent.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponents<Component>().All(c => !required.type.IsInstanceOfType(c))) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            // A RectTransform takes the place of the plain Transform, as in Unity.
            if (component is Transform t) transform = t;
            else components.Add(component);
            if (Engine.objects.Contains(this)) Engine.Send(component, "Awake");
            return component;
        }

        /// <summary>
        /// The transform is kept apart from the components list, so GetComponent&lt;Transform&gt;()
        /// gives null in this stub, while Unity returns the object's Transform.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>An active object of that name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls that method, public or private, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray()) received |= Engine.Send(c, methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>Positions are kept relative to the parent's position; parents' scale and rotation are not applied.</summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 angles;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Adds the angles axis by axis; Unity composes the turn as a rotation, which gives other
        /// angles when more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = angles + eulers;

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        /// <summary>The shorter turn from one angle to another, for the tweens.</summary>
        internal static float DeltaAngle(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public void Normalize()
        {
            float length = (float)Math.Sqrt(x * x + y * y);
            if (length > 0) { x /= length; y /= length; }
        }

        public Vector2 normalized { get { Vector2 v = this; v.Normalize(); return v; } }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 whatever the window, unlike Unity, which reports the real screen
        /// size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public enum KeyCode { Escape }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>Orthographic, 10 world units high over the screen, centred on the origin at z -10.</summary>
    public class Camera
    {
        const float PixelsPerUnit = 72;

        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z - 10);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z + 10);

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }

    /// <summary>The host sets the pointer, the button and the keys.</summary>
    public static class Input
    {
        internal static bool released;

        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        /// <summary>
        /// The button index is ignored, so every button reads the same held and released state;
        /// Unity tracks each button apart.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonUp(int button) => released;
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box of an active object that the ray meets; rays run along +z.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.Active<BoxCollider>())
            {
                if (!box.enabled) continue;
                Vector3 c = box.transform.position + box.center;
                float distance = c.z - box.size.z / 2 - ray.origin.z;
                // The ray's direction is not read, and boxes are tested unrotated and unscaled,
                // unlike Unity's physics; the distance runs from the ray's origin to the box's
                // near z face.
                if (Math.Abs(ray.origin.x - c.x) > box.size.x / 2 || Math.Abs(ray.origin.y - c.y) > box.size.y / 2 || distance < 0 || distance >= nearest) continue;
                nearest = distance;
                hitInfo = new RaycastHit { transform = box.transform, collider = box };
            }
            return !(hitInfo.collider is null);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>The speaker's stand-in: it prints what plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("audio: " + clip?.name + (loop ? " loops" : " plays"));
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) =>
            Debug.Log(FormattableString.Invariant($"audio: {clip.name} plays once at volume {volumeScale * volume}"));
    }

    public class AudioClip : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder asset of that name: a GameObject outside the scene, or an AudioClip.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Never null: each call makes a fresh blank asset, while Unity returns null for a path
            // with no asset.
            Object asset = typeof(T) == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(typeof(T));
            asset.name = path;
            return (T)asset;
        }
    }

    public static class Application
    {
        public static string bundleIdentifier => "com.Company.ProductName";
        /// <summary>
        /// Only prints the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("open URL " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int activeIndex;
        internal static int? pending;

        /// <summary>The host's builders of the scenes in the build settings, by build index.</summary>
        public static Action[] buildSettings = new Action[0];

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

        internal static void LoadPending()
        {
            if (!(pending is int index)) return;
            pending = null;
            if (index < 0 || index >= buildSettings.Length)
            {
                Debug.Log("Scene with build index " + index + " is not in the build settings");
                return;
            }
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.transform.parent is null && !g.kept) Engine.DestroyNow(g);
            activeIndex = index;
            buildSettings[index]();
        }
    }
}

namespace UnityEngine.UI
{
    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
