// Stand-in for Unity's engine (UnityEngine): the host side that the Unity player does
// (frame loop, scene and prefab registry, input, settings). Used by player/ and tests/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>
        /// Each Frame moves game time forward by this fixed step times timeScale, however much real
        /// time has passed. In Unity, deltaTime is the measured length of the frame instead.
        /// </summary>
        public static float FixedStep = 1f / 30f;
        public static string DataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "player-data");
        public static string CachePath = Environment.GetEnvironmentVariable("GAME_CACHE_PATH");   // null: DataPath/cache
        /// <summary>
        /// The reachability is set once per run from GAME_NETWORK, or LAN when that is unset, and
        /// it does not change after that. Unity reports the device's current state. A name that is
        /// not a NetworkReachability value throws when the class is first used.
        /// </summary>
        public static NetworkReachability InternetReachability = Enum.Parse<NetworkReachability>(Environment.GetEnvironmentVariable("GAME_NETWORK") ?? "ReachableViaLocalAreaNetwork");
        public static SystemLanguage Language = DefaultLanguage();

        public static bool QuitRequested { get; internal set; }
        public static string ActiveSceneName { get; private set; } = "";

        // World state
        internal static readonly List<GameObject> objects = new List<GameObject>();        // scene objects, creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static int deferDepth, assetDepth;
        internal static Action OnReset;   // other engine parts clear their own state here

        // Time
        internal static double time, levelLoadTime;
        internal static float timeScale = 1f, deltaTime = FixedStep;
        internal static int frameCount;

        // Input
        static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly Dictionary<string, (string name, Action build)> scenes = new Dictionary<string, (string, Action)>(StringComparer.OrdinalIgnoreCase);
        static (string name, AsyncOperation op)? pendingLoad;
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);

        static SystemLanguage DefaultLanguage()
        {
            string env = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
            if (env != null && Enum.TryParse(env, true, out SystemLanguage l)) return l;
            CultureInfo c = CultureInfo.CurrentUICulture;
            if (c.TwoLetterISOLanguageName == "zh")
                return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            return Enum.TryParse(c.EnglishName.Split(' ')[0], out l) ? l : SystemLanguage.Unknown;
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = (name, build);

        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;

        public static GameObject BuildAsset(Func<GameObject> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }

        public static void Reset()
        {
            foreach (var go in objects) Kill(go, false);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            lock (posted) posted.Clear();
            pendingLoad = null;
            Resources.cache.Clear();
            time = levelLoadTime = 0;
            timeScale = 1f;
            deltaTime = FixedStep;
            frameCount = 0;
            pendingKeys.Clear(); keysDown.Clear();
            QuitRequested = false;
            ActiveSceneName = "";
            deferDepth = assetDepth = 0;
            OnReset?.Invoke();
        }

        public static void LoadFirstScene(string name)
        {
            if (!scenes.TryGetValue(name, out var s)) throw new ArgumentException("no scene " + name);
            Load(s.name, s.build);
        }

        public static IEnumerable<GameObject> Roots() => objects.FindAll(g => !g.dead && g.transform.parentValue is null);

        public static IEnumerable<T> SceneObjectsOf<T>() where T : Object => LiveObjects(typeof(T)).ConvertAll(o => (T)o);

        public static void PressKey(KeyCode key) => pendingKeys.Add(key);

        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }

        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FixedStep - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                // Worker-thread work queued but not yet picked up gets a moment to run before the frame.
                for (int n = 0; n < 10 && ThreadPool.PendingWorkItemCount > 0; n++) Thread.Sleep(1);
                Frame();
                Thread.Sleep(1);
            }
        }

        public static void Frame()
        {
            frameCount++;
            deltaTime = FixedStep * timeScale;
            time += deltaTime;
            keysDown = pendingKeys;
            pendingKeys = new HashSet<KeyCode>();

            Action[] actions;
            lock (posted) { actions = posted.ToArray(); posted.Clear(); }
            foreach (var a in actions)
                try { a(); } catch (Exception e) { Debug.LogException(e); }

            // A requested scene is built in full on the main thread at the start of the next
            // Frame, and its operation is marked done at once. Nothing loads in the background, as
            // it does with Unity's LoadSceneAsync. A second request made before that Frame
            // replaces the first.
            if (pendingLoad is (string name, AsyncOperation op))
            {
                pendingLoad = null;
                Load(name, scenes[name].build);
                op.doneValue = true;
            }

            objects.RemoveAll(g => g.dead);
            behaviours.RemoveAll(b => b.dead);

            foreach (var b in behaviours.ToArray())
                if (!b.dead && b.on && !b.started) { b.started = true; Call(b, "Start", false, null); }
            foreach (var b in behaviours.ToArray())
                if (!b.dead && b.on && b.started) Call(b, "Update", false, null);
            RunCoroutines();
            foreach (var b in behaviours.ToArray())
                if (!b.dead && b.on && b.started) Call(b, "LateUpdate", false, null);
            foreach (var b in behaviours.ToArray())
                if (!b.dead && b.on && b.started) Call(b, "OnGUI", false, null);

            var due = destroyQueue.FindAll(d => d.due <= time + 1e-6);
            destroyQueue.RemoveAll(d => d.due <= time + 1e-6);
            foreach (var d in due) DestroyNow(d.obj);
        }

        // Scenes
        internal static AsyncOperation RequestLoad(string name)
        {
            if (!scenes.TryGetValue(name, out var s))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation();
            pendingLoad = (s.name, op);
            return op;
        }

        static void Load(string name, Action build)
        {
            foreach (var go in objects.ToArray())
                if (!go.dead && go.transform.parentValue is null && !go.keepOnLoad) Kill(go, true);
            objects.RemoveAll(g => g.dead);
            ActiveSceneName = name;
            levelLoadTime = time;
            int first = objects.Count;
            deferDepth++;
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { deferDepth--; }
            foreach (var go in objects.GetRange(first, objects.Count - first)) Refresh(go, false);
        }

        // Objects
        internal static void Register(GameObject go)
        {
            go.isAsset = assetDepth > 0;
            if (!go.isAsset) objects.Add(go);
        }

        internal static void Attached(Component c)
        {
            if (c is MonoBehaviour mb && !c.gameObject.isAsset) behaviours.Add(mb);
        }

        // Brings the behaviours of go (and its subtree) in line with its active state: Awake, OnEnable, OnDisable.
        internal static void Refresh(GameObject go, bool subtree)
        {
            if (deferDepth > 0 || go.isAsset || go.dead) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.dead) Sync(mb);
            if (subtree)
                foreach (var t in go.transform.children.ToArray()) Refresh(t.gameObject, true);
        }

        static void Sync(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                StopCoroutines(mb, c => true);
                if (mb.on) { mb.on = false; Call(mb, "OnDisable", false, null); }
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", false, null);
                if (mb.dead || !mb.gameObject.activeInHierarchy) return;
            }
            if (mb.enabledValue && !mb.on) { mb.on = true; Call(mb, "OnEnable", false, null); }
            else if (!mb.enabledValue && mb.on) { mb.on = false; Call(mb, "OnDisable", false, null); }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                go.transform.parentValue?.children.Remove(go.transform);
                go.transform.parentValue = null;
                Kill(go, true);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here. Unity logs an error instead.
                if (c is Transform) return;
                if (c is MonoBehaviour mb) Retire(mb);
                c.dead = true;
                c.gameObject.components.Remove(c);
            }
            else obj.dead = true;
        }

        static void Kill(GameObject go, bool messages)
        {
            if (messages)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.dead) Retire(mb);
            foreach (var t in go.transform.children.ToArray()) Kill(t.gameObject, messages);
            foreach (var c in go.components) c.dead = true;
            go.dead = true;
        }

        static void Retire(MonoBehaviour mb)
        {
            StopCoroutines(mb, c => true);
            if (mb.gameObject.isAsset) return;
            if (mb.on) { mb.on = false; Call(mb, "OnDisable", false, null); }
            if (mb.awoken) Call(mb, "OnDestroy", false, null);
        }

        internal static List<Object> LiveObjects(Type type)
        {
            var list = new List<Object>();
            foreach (var go in objects)
            {
                if (go.dead || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.components) if (!c.dead && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list;
        }

        internal static List<GameObject> SceneObjects() => objects.FindAll(g => !g.dead);

        // Messages: found by name whatever their access; exceptions are logged and the frame goes on.
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name, argCount), out var found)) return found;
            MethodInfo exact = null, none = null;
            for (Type t = type; t != null && exact == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount) { exact = m; break; }
                    if (n == 0 && none == null) none = m;
                }
            return methods[(type, name, argCount)] = exact ?? none;
        }

        internal static object Arg(object v, Type t)
        {
            if (v == null || t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return v is string s ? Enum.Parse(t, s, true) : Enum.ToObject(t, v);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        /// <summary>Calls the message on the behaviour; false when it has no such method.</summary>
        internal static bool Call(MonoBehaviour mb, string name, bool hasArg, object arg)
        {
            var m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { Arg(arg, ps[0].ParameterType) };
                object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (r is IEnumerator e) StartCoroutine(mb, e, null);
            }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, methodName = name };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (var c in coroutines) if (c.owner == (object)mb && which(c)) c.done = true;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator it = co.stack.Peek();
                bool more;
                try { more = it.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = it.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.waitFor = y;
                co.yieldFrame = frameCount;
                if (y is WaitForSeconds w) co.waitUntil = time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case WaitForSeconds _: return frameCount > co.yieldFrame && time + 1e-5 >= co.waitUntil;
                case AsyncOperation a: return a.isDone;
                case Coroutine c: return c.done;
                case CustomYieldInstruction c: return !c.keepWaiting;
                default: return frameCount > co.yieldFrame;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.dead || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }
    }
}
