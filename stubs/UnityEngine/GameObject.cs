// Stand-in for Unity's GameObject: components, active state, tags, lookups by name and tag,
// and SendMessage. Lookups and GetComponent(s)InChildren see active objects only.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, kept, inScene = true;
        private readonly Transform _transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        /// <summary>Passing typeof(RectTransform) gives the object a RectTransform as its transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            _transform.go = this;
            this.components.Add(_transform);
            Engine.objects.Add(this);
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && inScene && !destroyed && (_transform.parentValue == null || _transform.parentValue.go.activeInHierarchy); }
        }

        /// <summary>
        /// Any string is compared here, unlike Unity, which reports an error when the tag is not
        /// defined in the project.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Awake and OnEnable run when the object becomes active in the hierarchy, OnDisable when it stops.</summary>
        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            Engine.Moved(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = Engine.Create(componentType);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.Wake(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t) found.Add(t);
            foreach (Transform child in go._transform.children.ToArray()) Collect(child.go, found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parentValue)
            {
                T found = t.go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>Calls the method of that name on every script of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A name that no script has is passed over silently, unlike Unity, whose SendMessage
            // by default reports an error when no receiver is found.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && Engine.Method(b.GetType(), methodName) != null) Engine.Call(b, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
        }
    }
}
