// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelf_ = true;
        [NonSerialized] internal bool prefab;
        [NonSerialized] internal bool live;
        // The order in which objects were made: the loop visits them in it.
        [NonSerialized] internal readonly long serial = ++made;
        static long made;
        [NonSerialized] Transform transform_;

        /// <summary>
        /// Any string is taken as a tag, while Unity throws when the tag is not defined in its
        /// settings.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true, typeof(Transform))
        {
        }

        // The components named are added; a RectTransform takes the place of the Transform.
        public GameObject(string name, params Type[] components) : this(name, true, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform))
        {
            foreach (Type t in components)
                if (t != typeof(RectTransform)) Attach((Component)Activator.CreateInstance(t));
        }

        internal GameObject(string name, bool live, Type transformType)
        {
            this.name = name;
            transform_ = (Transform)Activator.CreateInstance(transformType);
            Attach(transform_);
            if (live) Runtime.Live(this);
        }

        public Transform transform
        {
            get { return transform_; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelf_; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform_; t != null; t = t.parent)
                    if (!t.gameObject.activeSelf_) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; Unity would also run the components' OnEnable or OnDisable.
            activeSelf_ = value;
        }

        internal void Attach(Component c)
        {
            c.gameObject_ = this;
            components.Add(c);
            if (live) Runtime.Added(c);
        }

        // Its Awake runs at the start of the next frame, once the host has set its fields.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObject_;

        public GameObject gameObject
        {
            get { return gameObject_; }
        }

        public Transform transform
        {
            get { return gameObject_.transform; }
        }

        public string tag
        {
            get { return gameObject_.tag; }
            set { gameObject_.tag = value; }
        }

        public override string name
        {
            get { return gameObject_.name; }
            set { gameObject_.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject_.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool enabled_ = true;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                bool was = enabled_;
                enabled_ = value;
                // Disabling calls nothing, and enabling calls back even on an inactive object,
                // where Unity runs OnDisable and runs OnEnable only on an active one.
                if (value && !was) OnEnabled();
            }
        }

        internal virtual void OnEnabled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
    }
}
