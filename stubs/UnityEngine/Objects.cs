// A plain stand-in for the Unity engine, which can't be had here: objects, components, scripts and
// transforms, with only the members the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>A missing or destroyed object tests false.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Adds a component; a script's Awake runs at once.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type componentType)
        {
            var component = (Component)System.Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script) Engine.Call(script, "Awake");
            return component;
        }

        /// <summary>Calls the method on each script of this object that has it, enabled or not.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => InChildren<T>(transform).ToArray();

        static IEnumerable<T> InChildren<T>(Transform t) => t.gameObject.activeInHierarchy
            ? t.gameObject.components.OfType<T>().Concat(t.children.SelectMany(InChildren<T>))
            : Enumerable.Empty<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the named coroutine method of this script up to its first yield.</summary>
        public void StartCoroutine(string methodName, object value = null) => Engine.StartCoroutine(this, methodName, value);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Position in world space; a child keeps its offset to its parent. Rotation is the object's own.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 offset;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent => parentTransform;

        public Vector3 position
        {
            get => parentTransform == null ? offset : parentTransform.position + offset;
            set => offset = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>Moves under another parent (or none), keeping the world position.</summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
