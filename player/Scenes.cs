// Stand-in for the scene and prefab files: finds the [Scene]/[Prefab] builders in player/Scenes and registers them.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
    /// <summary>Marks a static class whose static Build() creates that scene's objects.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SceneAttribute : Attribute
    {
        public readonly string Name;
        public SceneAttribute(string name) { Name = name; }
    }

    /// <summary>Marks a static class whose static GameObject Build() (or Build(string path)) makes the prefab at that Resources path.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PrefabAttribute : Attribute
    {
        public readonly string Path;
        public PrefabAttribute(string path) { Path = path; }
    }

    public static class Scenes
    {
        static bool done;

        public static void RegisterAll()
        {
            if (done) return;
            done = true;
            Host.SetLayerName(8, "Ground");
            foreach (Type t in typeof(Scenes).Assembly.GetTypes())
            {
                MethodInfo build = t.GetMethod("Build", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                if (build == null) continue;
                foreach (SceneAttribute s in t.GetCustomAttributes<SceneAttribute>())
                    Host.RegisterScene(s.Name, build.CreateDelegate<Action>());
                foreach (PrefabAttribute p in t.GetCustomAttributes<PrefabAttribute>())
                {
                    string path = p.Path;
                    if (build.GetParameters().Length == 1)
                    {
                        var withPath = build.CreateDelegate<Func<string, GameObject>>();
                        Host.RegisterPrefab(path, () => withPath(path));
                    }
                    else Host.RegisterPrefab(path, build.CreateDelegate<Func<GameObject>>());
                }
            }
        }
    }
}
