// Stand-in for Unity's engine (UnityEngine): Resources, answered by the player's prefabs or blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(Sprite))
            {
                if (!Host.prefabs.ContainsKey(path)) return Blank(path);
                var r = Asset(path).GetComponentInChildren<SpriteRenderer>(true);
                return r == null || r.sprite == null ? Blank(path) : r.sprite;
            }
            // A path with no prefab still gives a placeholder holding a blank sprite, and a Sprite
            // request gives a blank Sprite, where Unity returns null.
            GameObject go = Asset(path);
            if (systemTypeInstance.IsInstanceOfType(go)) return go;
            if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            return null;
        }

        static string LastPart(string path) => path.Substring(path.LastIndexOf('/') + 1);

        static Sprite Blank(string path)
        {
            if (!cache.TryGetValue("sprite:" + path, out var s))
                cache["sprite:" + path] = s = new Sprite { name = LastPart(path) };
            return (Sprite)s;
        }

        static GameObject Asset(string path)
        {
            if (cache.TryGetValue(path, out var o)) return (GameObject)o;
            GameObject go = Host.prefabs.TryGetValue(path, out var build)
                ? Host.BuildAsset(build)
                : Host.BuildAsset(() =>
                {
                    var g = new GameObject(LastPart(path));
                    g.AddComponent<SpriteRenderer>().sprite = Blank(path);
                    return g;
                });
            cache[path] = go;
            return go;
        }
    }
}
