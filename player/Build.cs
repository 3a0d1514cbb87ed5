// Stand-in for the Unity editor's scene building: small helpers that the scene and prefab files use.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class Build
    {
        /// <summary>A new GameObject under parent (a Transform, GameObject or any component of it; null: a root).</summary>
        public static GameObject Go(string name, object parent = null) => Place(new GameObject(name), parent);

        static GameObject Place(GameObject go, object parent)
        {
            Transform p = parent as Transform ?? (parent as Component)?.transform ?? (parent as GameObject)?.transform;
            if (p != null) go.transform.SetParent(p, false);
            return go;
        }

        /// <summary>A new GameObject with component T.</summary>
        public static T Add<T>(string name, object parent = null) where T : Component => Go(name, parent).AddComponent<T>();

        /// <summary>Adds component T to an existing object.</summary>
        public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

        /// <summary>A UI node: a GameObject with a RectTransform.</summary>
        public static RectTransform Rect(string name, object parent = null) => (RectTransform)Place(new GameObject(name, typeof(RectTransform)), parent).transform;

        /// <summary>Sets a field or property (any access, base classes too) by name; returns target.</summary>
        public static T Set<T>(T target, string member, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(member, all);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return target; }
                PropertyInfo p = t.GetProperty(member, all);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType)); return target; }
            }
            throw new MissingMemberException(target.GetType().Name, member);
        }

        static object Convert(object value, Type type)
        {
            if (value is Array a && type.IsArray && !type.IsInstanceOfType(value))
            {
                Array r = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Convert(a.GetValue(i), type.GetElementType()), i);
                return r;
            }
            if (value is Component c && !type.IsInstanceOfType(value))
                return type == typeof(GameObject) ? c.gameObject : c.GetComponent(type);
            if (value is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            return value;
        }

        /// <summary>A UI node with component T.</summary>
        public static T Ui<T>(string name, object parent = null) where T : Component => Add<T>(Rect(name, parent).gameObject);

        public static Image Image(string name, object parent) => Ui<Image>(name, parent);

        public static Text Text(string name, object parent, string text = "")
        {
            Text t = Ui<Text>(name, parent);
            t.text = text;
            return t;
        }

        /// <summary>A Button with its Image (the button's target graphic).</summary>
        public static Button Button(string name, object parent)
        {
            Image img = Image(name, parent);
            Button b = Add<Button>(img.gameObject);
            b.image = img;
            return b;
        }

        public static Toggle Toggle(string name, object parent, ToggleGroup group = null)
        {
            Image img = Image(name, parent);
            Toggle t = Add<Toggle>(img.gameObject);
            t.image = img;
            if (group != null) t.group = group;
            return t;
        }

        /// <summary>A button's inspector-wired call: target.method() or target.method(arg).</summary>
        public static Button OnClick(Button button, Component target, string method, string arg = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (arg == null)
            {
                var call = m.CreateDelegate<Action>(target);
                button.onClick.AddListener(() => call());
            }
            else
            {
                var call = m.CreateDelegate<Action<string>>(target);
                button.onClick.AddListener(() => call(arg));
            }
            return button;
        }

        /// <summary>The scene's "Canvas" root for UI.</summary>
        public static RectTransform Canvas() => Rect("Canvas");
    }
}
