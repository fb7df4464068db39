// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject registers itself in EngineHost.objects and keeps its components in a list
    /// with its Transform first. It wakes its MonoBehaviours through reflection when it first
    /// becomes active in the hierarchy.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => EngineHost.doomed.Add(obj);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            // Unity copies the whole hierarchy, but this stub copies only the root's components,
            // and only shallowly. Children are dropped, and the copies' fields still point at the
            // source's objects.
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.active = source.active;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    copy.Attach(c.Clone());
                }
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Wake();
            }
        }

        // Awake runs once, when a component's object is first active in the hierarchy.
        void Wake()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && !b.awoken)
                {
                    b.awoken = true;
                    b.Send("Awake", null);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.Wake();
                }
            }
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                Wake();
            }
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>Over this object and its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            // Unity leaves out an inactive object's own components, but this stub always includes
            // them and checks only each child's own active flag.
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.active)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Unity logs an error when no component has the method, but this stub then does nothing.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                (c as MonoBehaviour)?.Send(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour b)
            {
                b.awoken = b.started = false;
            }
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);

        // Calls a message method, private ones too; as in the engine, an exception is logged and play goes on.
        internal void Send(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>As in the engine, setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);

        /// <summary>About the transform's own axes.</summary>
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
