// Stand-in for the Unity engine: objects, components, game objects and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        // A destroyed object reads as null and false, as in the engine.
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only GameObjects can be copied in this stub: any other Object throws here, and
            // children are not copied. Unity also clones components and the whole hierarchy.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.Attach(c.CloneFor(copy));
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { if (obj) Runtime.destroyQueue.Add(obj); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider2D collider2D { get { return gameObject.collider2D; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public GUIText guiText { get { return gameObject.guiText; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

        internal Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is Renderer r) r.material = new Material { color = ((Renderer)this).material.color };
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool template;

        public GameObject(string name) : this(name, false) { }
        public GameObject() : this("New Game Object", false) { }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            Attach(new Transform());
            if (!template) Runtime.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public Component AddComponent(string className) { return AddComponent(Runtime.FindType(className)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Runtime.FillSerializedFields(c);
            return Attach(c);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour m && !template) Runtime.Created(m);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type) { return GetComponent(Runtime.FindType(type)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        // Calls the method on every script of this object.
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed)
                {
                    // A method that no script has is skipped silently here, whereas Unity's
                    // SendMessage reports a missing receiver as an error by default.
                    MethodInfo method = Runtime.Callback(m.GetType(), methodName);
                    if (method != null) Runtime.Invoke(m, method);
                }
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag just gives an empty array in this stub; Unity throws for a tag that
            // is not defined.
            return Runtime.scene.FindAll(g => !g.destroyed && g.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Vector3 scale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        // The world position last set, kept exact while the parent stays where it was.
        Vector3 world, parentAtSet, parentScaleAtSet;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 lossyScale { get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); } }

        // World position: children follow their parent's position and scale.
        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return local;
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                // The parent's rotation is ignored here, so only position and scale carry to
                // children, unlike Unity, where a rotated parent also turns its children's world
                // positions.
                return Same(p, parentAtSet) && Same(s, parentScaleAtSet) ? world : p + Vector3.Scale(s, local);
            }
            set
            {
                if (parentTransform == null) { local = value; return; }
                world = value;
                parentAtSet = parentTransform.position;
                parentScaleAtSet = parentTransform.lossyScale;
                local = Divide(value - parentAtSet, parentScaleAtSet);
            }
        }

        // Setting the parent keeps the world position and scale.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position, worldScale = lossyScale;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = worldPosition;
                scale = value == null ? worldScale : Divide(worldScale, value.lossyScale);
            }
        }

        static bool Same(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
    }
}
