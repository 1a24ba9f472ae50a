// Stand-in for the parts of Unity's engine that the game's scripts call (objects, components,
// transforms, messages); it is not Unity and does no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.dead, bNull = (object)b == null || b.dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return Host.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Host.Clone(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return Host.Clone(original, position, rotation, parent); }
        public static void Destroy(Object obj, float t = 0f) { if ((object)obj != null) Host.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        /// <summary>
        /// Marks the root of the object's hierarchy to be kept, with no warning when the object is
        /// not a root, unlike Unity, which warns that only root objects are kept.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { Host.Go(obj).transform.root.gameObject.keep = true; }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep, asset;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }
        public bool activeInHierarchy { get { return !asset && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Host.objects.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); Host.components.Add(c); }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Host.Defaults(c, 0);
            Attach(c);
            if (activeInHierarchy) Host.WakeOne(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Host.Changed(this, was);
        }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T) return (T)(object)c; return default(T); }
        public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { List<T> all = new List<T>(); Collect(this, all); return all.ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }
        static void Collect<T>(GameObject g, List<T> all)
        {
            if (!g.activeSelf) return;
            foreach (Component c in g.components) if (c is T) all.Add((T)(object)c);
            foreach (Transform child in g.transform.children) Collect(child.gameObject, all);
        }

        public void SendMessage(string methodName, object value) { foreach (Component c in components.ToArray()) Host.Send(c, methodName, value); }
    }

    public class Component : Object
    {
        internal bool awoken, enabledSent, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; if (!gameObject.activeInHierarchy) return; if (value) Host.WakeOne(this); else Host.SleepOne(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine that can be
        /// passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.Run(this, routine); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { T o = (T)Activator.CreateInstance(typeof(T), true); Host.Defaults(o, 0); return o; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale); }
        }

        public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
        static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }

        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
            }
            Host.Changed(gameObject, was);
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { Vector3 d = worldPosition - position; if (d.magnitude > 0f) rotation = Quaternion.LookRotation(d); }
        /// <summary>
        /// Matches direct children by exact name only, unlike Unity, whose Find also follows a path
        /// of names split by slashes.
        /// </summary>
        public Transform Find(string n) { foreach (Transform c in children) if (c.name == n) return c; return null; }
        public bool IsChildOf(Transform t) { return this == t || (parentTransform != null && parentTransform.IsChildOf(t)); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    /// <summary>
    /// An empty attribute in this stub, so AddComponent adds no required components, unlike Unity,
    /// which adds the types listed in RequireComponent along with the component.
    /// </summary>
    public class RequireComponent : Attribute { public RequireComponent(Type a, Type b, Type c) { } }
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    public static class Resources
    {
        public static Object Load(string path) { Object o; Host.resources.TryGetValue(path, out o); return o; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }
}
