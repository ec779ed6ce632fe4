// Stand-in of the Unity engine: Runtime, the host-facing driver of scenes, frames and the script lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace UnityEngine
{
    public static class Runtime
    {
        public static Action<int> SceneBuilder;
        public static TextWriter Log = Console.Out;
        public static bool QuitRequested;
        static string srcPath;
        public static string SrcPath { get { return srcPath ?? (srcPath = FindSrc()); } set { srcPath = value; } }

        /// <summary>
        /// Game time advances exactly 1/60 s each frame whatever the real time, unlike Unity's
        /// variable deltaTime. With the 0.02 s fixed step, which is Unity's default, five of every
        /// six frames run one FixedUpdate, which gives 50 per second.
        /// </summary>
        internal const float Dt = 1f / 60f, FixedDt = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<AsyncOperation> loadOps = new List<AsyncOperation>();
        internal static int defer;          // > 0 while a scene or a clone is built: no lifecycle calls yet
        internal static int frame, fixedTicks;
        internal static double time;
        static double fixedAccum;
        internal static bool inFixed;
        static int pendingLoad = -1;

        public static IEnumerable<GameObject> AllObjects { get { return objects.FindAll(o => !o.destroyed); } }

        public static void LoadScene(int index)
        {
            Unload();
            Application.loadedLevel = index;
            defer++;
            try { SceneBuilder?.Invoke(index); }
            finally { defer--; }
            foreach (var go in objects.ToArray()) RefreshSelf(go);
        }

        public static void Step()
        {
            frame++;
            time += Dt;
            RunStarts();
            fixedAccum += Dt;
            while (fixedAccum >= FixedDt - 1e-9)
            {
                fixedAccum -= FixedDt;
                fixedTicks++;
                inFixed = true;
                Each("FixedUpdate");
                Physics.Step(FixedDt);
                foreach (var co in coroutines.ToArray())
                    if (!co.done && co.fixedWait && fixedTicks >= co.tick) Advance(co);
                inFixed = false;
            }
            RunStarts();
            Each("Update");
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) inv.cancelled = true;
                if (inv.cancelled || time < inv.due - 1e-6) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else inv.cancelled = true;
                if (!Call(inv.owner, inv.method, null, false, out _))
                    Log.WriteLine("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.cancelled);
            foreach (var co in coroutines.ToArray())
                if (Ready(co)) Advance(co);
            coroutines.RemoveAll(c => c.done);
            foreach (var c in components.ToArray())
                if (c is Animator a && a.isActiveAndEnabled) a.Tick();
            Each("LateUpdate");
            for (int i = 0; i < destroys.Count; i++)
                if (time >= destroys[i].Value - 1e-6)
                {
                    var o = destroys[i].Key;
                    destroys.RemoveAt(i--);
                    DestroyNow(o);
                }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            Input.EndFrame();
            if (pendingLoad >= 0)
            {
                int i = pendingLoad;
                pendingLoad = -1;
                LoadScene(i);
                foreach (var op in loadOps) op.isDone = true;
                loadOps.Clear();
            }
        }

        public static void Run(float seconds)
        {
            double end = time + seconds;
            while (time < end - 1e-6) Step();
        }

        public static void Quit()
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, "OnApplicationQuit", null, false, out _);
            Unload();
            pendingLoad = -1;
            PlayerPrefs.Save();
            QuitRequested = true;
        }

        public static void Reset()
        {
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loadOps.Clear();
            Physics.Clear();
            Input.Reset();
            defer = 0; frame = 0; fixedTicks = 0; time = 0; fixedAccum = 0; inFixed = false;
            pendingLoad = -1;
            QuitRequested = false;
            Application.loadedLevel = 0;
        }

        public static void SendMessageToAll(string method, object arg)
        {
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy) Send(go, method, arg, true);
        }

        static string FindSrc()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return Path.Combine(d.FullName, "src");
            return "src";
        }

        // ---- scene and frame internals ----
        internal static void RequestLoad(int index, AsyncOperation op)
        {
            pendingLoad = index;
            if (op != null) loadOps.Add(op);
        }

        static void Unload()
        {
            // Every object is destroyed on a scene load, so nothing carries over, unlike Unity,
            // where objects marked DontDestroyOnLoad survive the load.
            while (true)
            {
                var go = objects.Find(o => !o.destroyed);
                if (go == null) break;
                DestroyNow(go);
            }
            objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            Physics.Clear();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour mb) RefreshComponent(mb);
        }

        static void Each(string message)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && mb.live && mb.started && !mb.destroyed)
                {
                    var m = Methods(mb.GetType(), message).none;
                    if (m != null) Invoke(mb, m, null);
                }
        }

        static void RunStarts()
        {
            for (int i = 0; i < components.Count; i++)
                if (components[i] is MonoBehaviour mb && mb.live && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    if (Call(mb, "Start", null, false, out object r) && r is IEnumerator e) mb.StartCoroutine(e);
                }
        }

        // Activity changed on go: Awake/OnEnable/OnDisable on it and its children as needed.
        internal static void Refresh(GameObject go)
        {
            if (defer > 0) return;
            RefreshSelf(go);
            foreach (var ch in go.transform.children.ToArray()) Refresh(ch.gameObject);
        }

        static void RefreshSelf(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb) RefreshComponent(mb);
        }

        internal static void RefreshComponent(MonoBehaviour mb)
        {
            if (defer > 0 || mb.destroyed || mb.dying) return;
            if (!mb.awoken && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, false, out _);
                if (mb.destroyed || mb.dying) return;
            }
            bool act = mb.gameObject.activeInHierarchy;
            bool want = act && mb.awoken && mb.enabled;
            if (want != mb.live)
            {
                mb.live = want;
                Call(mb, want ? "OnEnable" : "OnDisable", null, false, out _);
            }
            if (!act) StopCoroutines(mb, null);
        }

        internal static void QueueDestroy(Object o, float t)
        {
            if (!(o is null) && !o.destroyed) destroys.Add(new KeyValuePair<Object, double>(o, time + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                go.transform.Detach();
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (var g in all)
                    foreach (var c in g.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.dying)
                        {
                            mb.dying = true;
                            if (mb.live) { mb.live = false; Call(mb, "OnDisable", null, false, out _); }
                        }
                foreach (var g in all)
                {
                    foreach (var c in g.components.ToArray()) DestroyComponent(c);
                    g.destroyed = true;
                }
            }
            else if (o is Component c)
            {
                // Destroying a Transform is silently ignored here, whereas Unity also refuses but
                // logs an error.
                if (c is Transform) return;
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var ch in go.transform.children) Collect(ch.gameObject, all);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                mb.dying = true;
                if (mb.live) { mb.live = false; Call(mb, "OnDisable", null, false, out _); }
                if (mb.awoken) Call(mb, "OnDestroy", null, false, out _);
                StopCoroutines(mb, null);
                foreach (var inv in invokes) if (ReferenceEquals(inv.owner, mb)) inv.cancelled = true;
            }
            c.destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (owner.destroyed || owner.dying || !owner.gameObject.activeInHierarchy)
            {
                Log.WriteLine("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static bool Ready(Coroutine co)
        {
            if (co.done || co.fixedWait) return false;
            if (co.wait is Coroutine c) return c.done;
            if (co.wait is AsyncOperation op) return op.isDone;
            return frame >= co.tick && time >= co.until - 1e-6;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; }
                if (co.done) return;
                if (!more) { Finish(co); return; }
                object y = co.routine.Current;
                co.wait = null; co.fixedWait = false; co.until = 0; co.tick = frame + 1;
                // A yielded value not matched below, null included, resumes in the next frame's
                // coroutine pass after Update. Unity gives some of its other yield instructions
                // their own timing, which they do not get here.
                if (y is WaitForSeconds w) co.until = time + w.seconds;
                else if (y is WaitForFixedUpdate) { co.fixedWait = true; co.tick = fixedTicks + 1; }
                else if (y is AsyncOperation op) { if (op.isDone) continue; co.wait = op; }
                else if (y is Coroutine c) { if (c.done) continue; co.wait = c; }
                else if (y is IEnumerator e)
                {
                    var n = StartCoroutine(co.owner, e, null);
                    if (n == null || n.done) continue;
                    co.wait = n;
                }
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (var w in coroutines.ToArray())
                if (!w.done && ReferenceEquals(w.wait, co)) Advance(w);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines)
                if (ReferenceEquals(co.owner, owner) && (which == null || which(co))) co.done = true;
        }

        // ---- invokes ----
        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
            public bool cancelled;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float t, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = time + t, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (var inv in invokes)
                if (ReferenceEquals(inv.owner, owner) && (method == null || inv.method == method)) inv.cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(inv => !inv.cancelled && ReferenceEquals(inv.owner, owner) && inv.method == method);
        }

        // ---- messages: methods found by reflection, any visibility, cached per type ----
        internal sealed class MethodSet { public MethodInfo[] all; public MethodInfo none; }
        static readonly Dictionary<(Type, string), MethodSet> methodCache = new Dictionary<(Type, string), MethodSet>();

        internal static MethodSet Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var set)) return set;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
            set = new MethodSet { all = list.ToArray(), none = list.Find(m => m.GetParameters().Length == 0) };
            methodCache[(type, name)] = set;
            return set;
        }

        // Calls method on mb: with arg when a one-parameter overload takes it, else without arguments.
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg, out object result)
        {
            result = null;
            var set = Methods(mb.GetType(), name);
            if (set.all.Length == 0) return false;
            MethodInfo pick = null;
            if (hasArg)
                pick = Array.Find(set.all, m =>
                {
                    var p = m.GetParameters();
                    return p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg));
                });
            object[] args = pick != null ? new[] { arg } : null;
            if (pick == null) pick = set.none;
            if (pick == null) { pick = set.all[0]; args = new[] { arg }; }
            result = Invoke(mb, pick, args);
            return true;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (ArgumentException e) { LogException(e); }
            return null;
        }

        // Like Unity, an exception in a script is logged and the game goes on.
        internal static void LogException(Exception e)
        {
            var lines = (e.StackTrace ?? "").Split('\n');
            // Only the exception type, its message and the first stack-trace line are written,
            // whereas Unity's console keeps the full trace.
            Log.WriteLine(e.GetType().Name + ": " + e.Message + (lines[0].Length > 0 ? "\n" + lines[0].TrimEnd() : ""));
        }

        // Delivers a message to every MonoBehaviour of go (disabled ones too, as Unity does).
        internal static bool Send(GameObject go, string method, object arg, bool hasArg)
        {
            bool any = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) any |= Call(mb, method, arg, hasArg, out _);
            return any;
        }
    }
}
