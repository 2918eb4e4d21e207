// Stand-in for the engine: a scene object holding its components, with activation, tags and
// SendMessage, through which a host delivers trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        Transform _transform;

        public bool activeSelf { get; internal set; } = true;
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws for a tag that is not defined
        /// in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            _transform = (Transform)AddComponentInternal(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            // Activation only sends Awake and deactivation only stops coroutines; Unity also sends
            // OnEnable and OnDisable.
            if (value)
                Host.Wake(this);
            else
                Host.StopInactiveCoroutines();
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component
        {
            var component = (T)AddComponentInternal(typeof(T));
            Host.Wake(this);
            return component;
        }

        /// <summary>
        /// A Transform type (RectTransform) takes the place of the object's Transform, as in the engine.
        /// </summary>
        internal Component AddComponentInternal(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            if (component is Transform t)
            {
                if (_transform != null)
                {
                    t.Adopt(_transform);
                    components.Remove(_transform);
                }
                _transform = t;
                components.Insert(0, t);
            }
            else
            {
                components.Add(component);
            }
            if (component is MonoBehaviour mb)
                Host.behaviours.Add(mb);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            Collect(this, includeInactive, result);
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
            {
                if (c is T found)
                    result.Add(found);
            }
            foreach (Transform child in go.transform)
                Collect(child.gameObject, includeInactive, result);
        }

        /// <summary>
        /// Calls the named method, private or public, on every script of the object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A message with no receiver passes silently here, while Unity's default
            // RequireReceiver option logs an error.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb)
                    Host.Call(mb, methodName, value);
            }
        }

        /// <summary>
        /// An undefined tag simply gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Host.objects)
            {
                if (!go.IsDead && go.activeInHierarchy && go.tag == tag)
                    return go;
            }
            return null;
        }
    }
}
