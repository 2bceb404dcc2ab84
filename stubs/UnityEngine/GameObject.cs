// Stand-in for Unity, written for these scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelf = true;
        internal bool KeepOnLoad;

        public GameObject(string name, params Type[] components) : this(
            Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform), name)
        {
            foreach (var type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        private GameObject(Type transformType, string name)
        {
            this.name = name;
            transform = (Transform)Attach(transformType);
            Engine.Objects.Add(this);
        }

        internal static GameObject Raw(string name, Type transformType) => new GameObject(transformType, name);

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => ActiveSelf;
        public bool activeInHierarchy => ActiveSelf && !Destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            var was = activeInHierarchy;
            ActiveSelf = value;
            if (was && !activeInHierarchy)
            {
                Engine.Deactivate(this);
            }
            else if (!was && activeInHierarchy)
            {
                Engine.Activate(this);
            }
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Adds first the [RequireComponent] types that are missing (abstract ones can't be added).
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                var t = required.Required;
                if (!t.IsAbstract && !typeof(Transform).IsAssignableFrom(t) && Components.Find(t.IsInstanceOfType) is null)
                {
                    AddComponent(t);
                }
            }
            var component = Attach(type);
            Engine.Wake(component);
            return component;
        }

        internal Component Attach(Type type)
        {
            Component.Constructing = this;
            var component = (Component)Activator.CreateInstance(type, true);
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() => Components.Find(c => c is T) is T found ? found : default;

        public T[] GetComponents<T>() => Collect(new List<T>(), false).ToArray();

        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) is not null;

        public T GetComponentInChildren<T>() => Collect(new List<T>(), true).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => Collect(new List<T>(), true).ToArray();

        // Self, then children depth first; with children, active objects only.
        private List<T> Collect<T>(List<T> list, bool children)
        {
            if (!children || activeInHierarchy)
            {
                list.AddRange(Components.OfType<T>());
                if (children)
                {
                    transform.Children.ForEach(child => child.gameObject.Collect(list, true));
                }
            }
            return list;
        }

        /// <summary>
        /// Searches objects in creation order and gives null for a tag nobody uses, whereas Unity
        /// throws for a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.Objects.Find(go => go.tag == tag && go.activeInHierarchy);
    }
}
