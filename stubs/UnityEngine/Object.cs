// Stand-in for Unity's engine (UnityEngine): the object model. Plain: no rendering, audio or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        public virtual string name { get; set; }

        internal bool dead;
        internal static bool IsNull(Object o) => o is null || o.dead;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && dead;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Instantiate: the copy keeps the original's pose unless one is given.
        public static Object Instantiate(Object original) => Clone(original, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

        static Object Clone(Object original, bool posed, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                // Any other object, such as a ScriptableObject, gets a shallow MemberwiseClone
                // here, so arrays, lists and referenced objects stay shared with the original,
                // while Unity copies its serialized fields into new ones.
                var c = (Object)original.MemberwiseClone();
                c.name = original.name + "(Clone)";
                return c;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            Host.deferDepth++;
            try
            {
                copy = CopyTree(src, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, pair.Value, from.GetType(), map);
                copy.name = src.name + "(Clone)";
                Transform t = copy.transform, st = src.transform;
                t.position = posed ? position : st.position;
                t.rotation = posed ? rotation : st.rotation;
            }
            finally { Host.deferDepth--; }
            Host.Refresh(copy, true);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelfValue = src.activeSelf;
            map[src] = go;
            foreach (var comp in src.components)
            {
                Component c;
                if (comp is Transform st)
                {
                    var t = st is RectTransform sr ? new RectTransform { sizeDelta = sr.sizeDelta } : new Transform();
                    t.localPosition = st.localPosition;
                    t.localRotation = st.localRotation;
                    t.localScale = st.localScale;
                    c = t;
                }
                else c = (Component)Activator.CreateInstance(comp.GetType(), true);
                if (comp is Behaviour b) ((Behaviour)c).enabledValue = b.enabledValue;
                map[comp] = c;
                go.Attach(c);
            }
            if (!(parent is null)) go.transform.SetParent(parent, false);
            foreach (var child in src.transform.children)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        // Engine base classes keep their own state; everything from the component's own classes is copied.
        static readonly HashSet<Type> EngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject) };

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            // Every instance field of the component's own classes is copied, including private
            // fields without [SerializeField], [NonSerialized] fields, and readonly value or
            // string fields; Unity copies only public or [SerializeField] fields and skips
            // readonly ones.
            for (; type != null && !EngineBases.Contains(type) && type != typeof(object); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && !f.FieldType.IsValueType && f.FieldType != typeof(string)) continue;
                    object v = f.GetValue(from);
                    if (CopyValue(v, f.FieldType, map, out object nv)) f.SetValue(to, nv);
                }
        }

        // Unity copies what it serializes: values, strings, object references (remapped into the copy),
        // arrays and lists of those, and [Serializable] classes. Other references keep the new instance's own.
        static bool CopyValue(object v, Type declared, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v == null) return Copyable(declared);
            if (v is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return true;
            if (v is Array a)
            {
                if (!Copyable(t.GetElementType())) return false;
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { CopyValue(a.GetValue(i), t.GetElementType(), map, out var e); na.SetValue(e, i); }
                result = na;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                if (!Copyable(et)) return false;
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)v) { CopyValue(item, et, map, out var e); nl.Add(e); }
                result = nl;
                return true;
            }
            if (!Copyable(t)) return false;
            object n = Activator.CreateInstance(t, true);
            CopyFields(v, n, t, map);
            result = n;
            return true;
        }

        static bool Copyable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t)
                && !(t.Namespace ?? "").StartsWith("System") && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Host.destroyQueue.Add((obj, Host.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsNull(go)) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in Host.LiveObjects(type)) return o;
            return null;
        }
    }

    public partial class Component : Object
    {
    }

    public partial class Behaviour : Component
    {
    }

    public partial class MonoBehaviour : Behaviour
    {
    }

    public sealed partial class GameObject : Object
    {
    }

    public partial class Transform : Component
    {
    }

    public sealed partial class RectTransform : Transform
    {
    }
}
