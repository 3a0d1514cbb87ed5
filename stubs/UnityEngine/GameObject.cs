// Stand-in for Unity's engine (UnityEngine): GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        Transform transformValue;

        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, !Array.Exists(components, t => t == typeof(RectTransform)))
        {
            if (transformValue is null) Attach(new RectTransform());
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            Host.Register(this);
            if (withTransform) Attach(new Transform());
        }

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when a tag that is not defined
        /// is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => transformValue;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformValue; !(t is null); t = t.parentValue)
                    if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Host.Refresh(this, true);
        }

        internal void Attach(Component c)
        {
            if (c is Transform t) transformValue = t;
            components.Add(c);
            c.gameObjectValue = this;
            Host.Attached(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            Host.Refresh(this, false);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.dead) return c;
            return null;
        }
        public T[] GetComponents<T>() => FindAll<T>(false, true).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = FindAll<T>(true, includeInactive);
            return all.Count > 0 ? all[0] : default;
        }
        List<T> FindAll<T>(bool children, bool includeInactive)
        {
            var list = new List<Component>();
            Collect(this, typeof(T), children, includeInactive, list);
            return list.ConvertAll(c => (T)(object)c);
        }

        static void Collect(GameObject go, Type type, bool children, bool includeInactive, List<Component> list)
        {
            if (children && !includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.components) if (type.IsInstanceOfType(c) && !c.dead) list.Add(c);
            if (children) foreach (var t in go.transformValue.children) Collect(t.gameObject, type, true, includeInactive, list);
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (isAsset || !activeInHierarchy) return;
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.dead)
                    received |= Host.Call(mb, methodName, true, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        // Find by name or by path "a/b" from a root; active objects of the live scene only.
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (var go in Host.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (parts.Length == 1 ? go.name == name : go.transform.parentValue is null && go.name == parts[0])
                {
                    if (parts.Length == 1) return go;
                    Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (!(t is null) && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Host.SceneObjects()) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
    }
}
