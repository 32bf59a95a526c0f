// Stand-in for the Unity engine: the player loop the host drives (levels, frames, touches, life cycle, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Runtime
    {
        public struct GuiButton
        {
            public Rect rect;
            public GUIStyle style;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public double resumeAt;
            public int frame;
        }

        public const float Step = 1 / 60f;

        // The host builds the named level's objects here.
        public static Action<string> BuildLevel;
        // Level changes, sounds, opened addresses, log lines and quitting.
        public static Action<string> Output = Console.WriteLine;

        public static string LoadedLevel { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static int FrameCount { get; private set; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<GuiButton> guiButtons = new List<GuiButton>();
        internal static string levelToLoad;
        internal static double time;
        internal static Touch? touch;
        internal static Vector2? touchStart;
        internal static Vector3 mousePosition;
        internal static KeyCode keyDown;

        static readonly List<MonoBehaviour> awaiting = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> callbacks = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static bool loading;
        static GameObject mouseTarget;
        static Touch? nextTouch;
        static KeyCode nextKey;

        public static string PrefsFile { get { return PlayerPrefs.File; } set { PlayerPrefs.File = value; } }
        public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }
        public static IEnumerable<GameObject> Objects { get { return scene.FindAll(g => !g.destroyed); } }
        public static IList<GuiButton> GuiButtons { get { return guiButtons.AsReadOnly(); } }

        // A prefab: a template for Instantiate that is never found, updated or shown.
        public static GameObject NewTemplate(string name) { return new GameObject(name, true); }

        // The touch of the next frame, in screen pixels.
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            Vector2 delta = phase == TouchPhase.Began || !touch.HasValue ? new Vector2(0, 0) : position - touch.Value.position;
            nextTouch = new Touch { phase = phase, position = position, deltaPosition = delta };
        }

        public static void PressKey(KeyCode key) { nextKey = key; }

        // Clears the scene and builds the named level; Awake runs once all its objects exist.
        public static void LoadLevel(string name)
        {
            foreach (GameObject g in scene.ToArray()) Destroyed(g);
            scene.Clear();
            routines.Clear();
            unstarted.Clear();
            destroyQueue.Clear();
            guiButtons.Clear();
            levelToLoad = null;
            QuitRequested = false;
            mouseTarget = null;
            touch = null;
            touchStart = null;
            LoadedLevel = name;
            Print("level: " + name);
            loading = true;
            try { BuildLevel(name); }
            finally { loading = false; }
            MonoBehaviour[] created = awaiting.ToArray();
            awaiting.Clear();
            foreach (MonoBehaviour m in created) Call(m, "Awake");
        }

        // One frame: Main and Start of new scripts, input, Update, coroutines, OnGUI, end of
        // frame, destroys, then a pending level load.
        public static void Frame()
        {
            FrameCount++;
            // Time moves by exactly one 1/60 s step per frame, so frame 60 reads 1.0 s, whereas
            // Unity's time follows the real duration of each frame.
            time = FrameCount / 60.0;
            touch = nextTouch;
            keyDown = nextKey;
            nextTouch = null;
            nextKey = KeyCode.None;

            List<MonoBehaviour> starting = unstarted.FindAll(m => Alive(m));
            unstarted.Clear();
            // Main is called on each new live script before any Start of the same frame; Unity
            // itself sends no Main message and goes from Awake straight to Start.
            foreach (MonoBehaviour m in starting) Call(m, "Main");
            foreach (MonoBehaviour m in starting)
            {
                m.started = true;
                if (Call(m, "Start") is IEnumerator body) StartCoroutine(m, body);
            }

            foreach (GameObject g in scene.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is AudioSource a && a.enabled) a.time += Step;

            MouseEvents();
            foreach (MonoBehaviour m in Scripts()) Call(m, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!(r.wait is WaitForEndOfFrame) && r.frame < FrameCount && time + 1e-9 >= r.resumeAt) Resume(r);
            }
            guiButtons.Clear();
            foreach (MonoBehaviour m in Scripts()) Call(m, "OnGUI");
            foreach (Routine r in routines.ToArray())
                if (r.wait is WaitForEndOfFrame) Resume(r);

            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject g) Destroyed(g);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroyQueue.Clear();
            if (levelToLoad != null && !QuitRequested) LoadLevel(levelToLoad);
        }

        static void MouseEvents()
        {
            if (!touch.HasValue) return;
            Touch t = touch.Value;
            mousePosition = new Vector3(t.position.x, t.position.y, 0);
            if (t.phase == TouchPhase.Began)
            {
                touchStart = t.position;
                mouseTarget = ObjectUnder(t.position);
                if (mouseTarget) mouseTarget.SendMessage("OnMouseDown");
            }
            else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
            {
                if (mouseTarget) mouseTarget.SendMessage("OnMouseUp");
                mouseTarget = null;
            }
            else if (mouseTarget) mouseTarget.SendMessage("OnMouseDrag");
        }

        // The object whose collider is under the point, nearest the camera.
        static GameObject ObjectUnder(Vector2 screenPoint)
        {
            Camera camera = Camera.main;
            if (camera == null) return null;
            Vector2 p = camera.ScreenToWorldPoint(screenPoint);
            Collider2D best = null;
            foreach (Collider2D c in Physics2D.Colliders())
                if (c.Contains(p) && (best == null || c.transform.position.z < best.transform.position.z)) best = c;
            return best == null ? null : best.gameObject;
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject g in scene.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m && m.started && m.enabled) all.Add(m);
            return all;
        }

        static bool Alive(MonoBehaviour m) { return !m.destroyed && !m.gameObject.destroyed; }

        static void Destroyed(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToArray()) Destroyed(child.gameObject);
            // Objects and components are only flagged and unlinked; no OnDisable or OnDestroy
            // message is sent, unlike Unity, which sends both to the scripts that go away.
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            scene.Remove(g);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Resume(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            bool more = false;
            if (Alive(r.owner))
            {
                try { more = r.body.MoveNext(); }
                catch (Exception e) { Report(e); }
            }
            if (!more) { routines.Remove(r); return; }
            r.wait = r.body.Current;
            r.frame = FrameCount;
            // Any yielded value but WaitForSeconds, a Coroutine included, gets resumeAt 0 and so
            // resumes on the next frame, unlike Unity, where yielding a Coroutine waits until that
            // coroutine has finished.
            r.resumeAt = r.wait is WaitForSeconds w ? time + w.seconds : 0;
            if (!routines.Contains(r)) routines.Add(r);
        }

        internal static void Created(MonoBehaviour m)
        {
            unstarted.Add(m);
            if (loading) awaiting.Add(m);
            else Call(m, "Awake");
        }

        static object Call(MonoBehaviour m, string name)
        {
            MethodInfo method = Callback(m.GetType(), name);
            return method == null || !Alive(m) ? null : Invoke(m, method);
        }

        // An exception in a script's callback is logged and the frame goes on.
        internal static object Invoke(MonoBehaviour m, MethodInfo method)
        {
            try { return method.Invoke(m, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return null;
        }

        static void Report(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Print("exception: " + e.GetType().Name + ": " + e.Message + " " + at);
        }

        internal static MethodInfo Callback(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (callbacks.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return callbacks[key] = found;
        }

        // Engine and game types by their class name, for AddComponent(string) and GetComponent(string).
        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            found = typeof(Object).Assembly.GetType("UnityEngine." + name);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (found == null) found = a.GetType(name);
            if (found == null) throw new ArgumentException("no component class named " + name);
            return types[name] = found;
        }

        // Public fields of serializable classes start non-null, as the engine's serializer leaves them.
        internal static void FillSerializedFields(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null || !t.IsClass || t.IsArray || t.IsAbstract || typeof(Object).IsAssignableFrom(t) || !t.IsDefined(typeof(SerializableAttribute), false)) continue;
                if (t == typeof(string)) f.SetValue(c, "");
                else f.SetValue(c, t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t));
            }
        }

        internal static void Print(string line) { if (Output != null) Output(line); }
    }
}
