// Stand-in for the Unity engine's player loop: the host program runs it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// One frame: Start of new scripts, the pointer's events, Update, coroutines, then the deferred
    /// destroys and a pending scene load.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static GameObject pressed;
        static bool wasHeld;
        static double time, clock;

        /// <summary>Every object in the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Empties the scene and the stand-ins' state, as at a new start of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) DestroyNow(g);
            destroyQueue.Clear();
            routines.Clear();
            pressed = null;
            wasHeld = Input.mouseHeld = false;
            Input.keysHeld.Clear();
            time = clock = 0;
            SceneManager.pending = null;
            admob.Admob.instance = null;
            ChartboostSDK.Chartboost.cached.Clear();
            Advertisements.Advertisement.initialized = false;
            Advertisements.Advertisement.testResult = Advertisements.ShowResult.Skipped;
            AppLovin.preloaded = false;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time = clock = time + deltaTime;
            // Scripts added while others start get their Start in the same frame.
            for (bool any = true; any; )
            {
                any = false;
                foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.started && b.enabled))
                {
                    b.started = any = true;
                    Send(b, "Start");
                }
            }
            Pointer();
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            // Each coroutine step runs at the time that it asked for, however long the frame is.
            for (int i = 0; i < routines.Count; i++)
                while (routines[i].steps != null && routines[i].due <= time) Step(routines[i]);
            routines.RemoveAll(r => r.steps == null);
            clock = time;
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            SceneManager.LoadPending();
        }

        /// <summary>The components of that type on the scene's active objects, as they are now.</summary>
        internal static T[] Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();

        /// <summary>
        /// The nearest collider under the pointer gets OnMouseDown and OnPointerDown on the press,
        /// OnMouseDrag on every held frame after it, and OnMouseUp and OnPointerUp on the release.
        /// </summary>
        static void Pointer()
        {
            bool held = Input.mouseHeld, down = held && !wasHeld;
            Input.released = wasHeld && !held;
            wasHeld = held;
            if (down)
                pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.MaxValue) ? hit.transform.gameObject : null;
            if (pressed == null) return;
            foreach (Component c in pressed.GetComponents<Component>())
            {
                Send(c, down ? "OnMouseDown" : held ? "OnMouseDrag" : "OnMouseUp");
                if (down && c is IPointerDownHandler d) d.OnPointerDown(new PointerEventData());
                if (Input.released && c is IPointerUpHandler u) u.OnPointerUp(new PointerEventData());
            }
            if (Input.released) pressed = null;
        }

        /// <summary>A script's method of that name, public or private, or null.</summary>
        public static MethodInfo Method(Component c, string method) =>
            c is MonoBehaviour ? c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;

        /// <summary>Calls a script's method by name, as Unity does; false when it has none.</summary>
        public static bool Send(Component c, string method, object value = null)
        {
            MethodInfo m = Method(c, method);
            if (m == null) return false;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.Log(e.InnerException);
            }
            return true;
        }

        /// <summary>Runs the first step at once, as Unity does.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps, due = clock };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine r)
        {
            clock = r.due;
            if (r.owner == null || !r.steps.MoveNext()) r.steps = null;
            else r.due = r.steps.Current is WaitForSeconds w ? r.due + w.seconds : time + 1e-9;
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components)
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(clone, f.GetValue(c));
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            for (int i = 0; i < original.transform.childCount; i++) Copy(original.transform.GetChild(i).gameObject, copy.transform);
            foreach (Component c in copy.GetComponents<Component>()) Send(c, "Awake");
            return copy;
        }

        internal static void DestroyNow(Object o)
        {
            if (o is Component c)
            {
                Release(c);
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)o;
            g.transform.SetParent(null);
            Remove(g);
        }

        static void Remove(GameObject g)
        {
            objects.Remove(g);
            g.destroyed = g.transform.destroyed = true;
            foreach (Component c in g.components.ToArray()) Release(c);
            for (int i = 0; i < g.transform.childCount; i++) Remove(g.transform.GetChild(i).gameObject);
        }

        /// <summary>A script's OnDestroy runs once, as in Unity, and the component then compares equal to null.</summary>
        static void Release(Component c)
        {
            if (!c.destroyed) Send(c, "OnDestroy");
            c.destroyed = true;
        }
    }
}
