// Plain stand-in for the Unity engine: objects, components and behaviours, with no drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, this one does not overload ==, so a destroyed object still compares
    /// unequal to null.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Destroying a component does nothing here, while Unity removes it from its object.
            if (obj is GameObject g) Host.pendingDestroy.Add(g);
        }

        // Clones a prefab into the loaded scene; the clone's behaviours get Awake at once.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Children are not cloned, unlike Unity, which copies the whole hierarchy.
            foreach (var c in original.components.Skip(1)) clone.Attach((Component)c.MemberwiseClone());
            foreach (var b in clone.components.OfType<MonoBehaviour>().ToList()) Host.Send(b, "Awake");
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool activeSelf = true;
        string tagValue = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public Transform transform { get; }
        public int layer { get; set; }
        public string tag { get { Check(); return tagValue; } set => tagValue = value; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() { Check(); return components.OfType<T>().FirstOrDefault(); }

        // Sees only the active objects of the loaded scene.
        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        void Check()
        {
            if (destroyed) throw new MissingReferenceException("The GameObject " + name + " has been destroyed but is still being accessed.");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentValue;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get => parentValue;
            set { parentValue = value; value.children.Add(this); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Repeat { behaviour = this, method = methodName, due = Host.time + (decimal)time, rate = (decimal)repeatRate });
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
