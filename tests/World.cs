// Test helper: a fresh world per test (own data folder, empty engine, the game's statics as at start) run by player commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class World : IDisposable
    {
        static List<(FieldInfo field, object value, bool clear)> statics;
        static NetworkReachability reachability;
        static SystemLanguage language;
        readonly TextWriter realOut = Console.Out;
        readonly StringWriter log = new StringWriter();
        readonly bool ownsData;

        /// <summary>The persistent data folder (Application.persistentDataPath) of this world.</summary>
        public string DataPath { get; }

        /// <summary>Everything written to standard output since the world started.</summary>
        public string Output => log.ToString();

        /// <summary>Starts the player at scene; dataPath: reuse a folder (a later launch), else a new empty one.</summary>
        public World(string scene = "StartUp", string dataPath = null)
        {
            if (statics == null)
            {
                statics = Snapshot();
                reachability = Host.InternetReachability;
                language = Host.Language;
                Scenes.RegisterAll();
            }
            Host.Reset();
            Host.InternetReachability = reachability;
            Host.Language = language;
            foreach (var (field, value, clear) in statics)
            {
                if (!field.IsInitOnly) field.SetValue(null, value);
                if (clear) value.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(value, null);
            }
            ownsData = dataPath == null;
            DataPath = dataPath ?? Directory.CreateTempSubdirectory("game-test-").FullName;
            Host.DataPath = DataPath;
            Console.SetOut(log);
            Program.Start(scene);
        }

        /// <summary>Runs player command lines; returns what they printed.</summary>
        public string Run(params string[] lines)
        {
            int start = log.GetStringBuilder().Length;
            foreach (string line in lines) Commands.Run(line);
            return log.ToString().Substring(start);
        }

        /// <summary>Runs frames until done() holds (backend tasks finish on worker threads), or fails.</summary>
        public void Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++) { System.Threading.Thread.Sleep(5); Run("wait 0.1"); }
            Assert.True(done());
        }

        /// <summary>The billing SDK answers paid (only a test's own call does), then a frame runs.</summary>
        public void Paid()
        {
            Find("YiJieSDKManager").SendMessage("PayResult", "{\"result\":\"0\",\"customParams\":\"\"}");
            Host.Frame();
        }

        /// <summary>An object of the live scene, as the player's commands name it.</summary>
        public GameObject Find(string obj) => Commands.Find(obj);

        public void Dispose()
        {
            Console.SetOut(realOut);
            if (ownsData) try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }

        // Every static field of the game and outside-code assemblies (MonoSingleton<T> for each T too):
        // its first value, and whether it held an empty collection to clear again (readonly ones too).
        static List<(FieldInfo, object, bool)> Snapshot()
        {
            var types = new HashSet<Type>();
            foreach (Type anchor in new[] { typeof(DateBase), typeof(DG.Tweening.DOTween), typeof(iBoxDB.LocalServer.DB), typeof(LeanCloud.AVUser), typeof(KTPlay) })
                foreach (Type t in anchor.Assembly.GetTypes())
                    for (Type b = t; b != null && b.Assembly == anchor.Assembly; b = b.BaseType)
                        if (!b.ContainsGenericParameters) types.Add(b);
            var list = new List<(FieldInfo, object, bool)>();
            foreach (Type t in types)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral) continue;
                    object v = f.GetValue(null);
                    bool clear = v?.GetType().GetProperty("Count")?.GetValue(v) is int n && n == 0 && v.GetType().GetMethod("Clear", Type.EmptyTypes) != null;
                    if (!f.IsInitOnly || clear) list.Add((f, v, clear));
                }
            return list;
        }
    }
}
