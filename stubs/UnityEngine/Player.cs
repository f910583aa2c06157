// Stand-in for the Unity engine: the player loop (lifecycle, frames, coroutines, destruction, scene loading) and its host-facing API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // What Unity hides and a host drives: scenes, frames, prefabs, a fresh start.
    public static class Player
    {
        // the builder makes the scene's objects; they wake up (Awake/OnEnable) once it returns
        public static void RegisterScene(string name, Action builder) => Engine.RegisterScene(name, builder);

        // loads that scene at once
        public static void Start(string firstScene)
        {
            if (Engine.SceneIndex(firstScene) >= 0) Engine.LoadSceneNow(firstScene);
            else Engine.UnknownScene(firstScene);
        }

        // one frame of that unscaled length
        public static void RunFrame(float seconds) => Engine.RunFrame(seconds);

        // a GameObject kept as an asset: in no scene, never updated, found or destroyed by a scene load
        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

        public static event Action<string> sceneLoaded;
        internal static void RaiseSceneLoaded(string name) => sceneLoaded?.Invoke(name);

        // forgets every object, asset, scene, coroutine, time, input and Application value (no callbacks run)
        public static void Reset()
        {
            Engine.Reset();
            sceneLoaded = null;
        }
    }

    internal static class Engine
    {
        internal static readonly Assembly Assembly = typeof(Object).Assembly;

        internal static readonly HashSet<Object> objects = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();   // creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // creation order
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();

        static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> sceneBuilders = new List<Action>();
        internal static string currentScene = "";
        static string pendingScene;
        internal static bool building;  // a scene builder is running: nothing wakes up until it returns
        internal static int frame;

        // ---------- frames ----------

        internal static void RunFrame(float seconds)
        {
            frame++;
            Time.Advance(seconds);
            RunStarts();
            float delta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            // FixedUpdate runs exactly once per RunFrame, whatever the frame's length. Unity
            // instead runs it once for each whole fixed step that has passed, which can be zero or
            // several times in one frame.
            CallAll("FixedUpdate");
            Time.deltaTime = delta;
            CallAll("Update");
            RunCoroutines();
            RunAnimationEvents();
            CallAll("LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        static bool NeedsStart(MonoBehaviour b) => !b.destroyed && b.awoken && !b.started && b._enabled && b.go.Live;

        static void RunStarts()
        {
            while (true)
            {
                var pending = behaviours.FindAll(NeedsStart);
                if (pending.Count == 0) return;
                foreach (var b in pending)
                {
                    if (!NeedsStart(b)) continue;
                    b.started = true;
                    // Send drops what Start returns, so a Start declared as IEnumerator never runs
                    // its body in this stub. Unity runs such a Start as a coroutine.
                    Send(b, "Start");
                }
            }
        }

        static void CallAll(string message)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (b.destroyed || !b.started || !b._enabled || !b.go.Live) continue;
                var m = FindMessage(b.GetType(), message);
                if (m != null) Invoke(b, m, null);
            }
        }

        static void EndOfFrame()
        {
            for (int i = 0; i < pendingDestroy.Count; i++) DestroyNow(pendingDestroy[i]);
            pendingDestroy.Clear();
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                LoadSceneNow(scene);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---------- messages ----------

        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static bool IsScriptBase(Type t) => t == null || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(Object);

        // a parameterless method of that name on the type or a base type, private or not
        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && !IsScriptBase(t); t = t.BaseType)
                foreach (var m in t.GetMethods(Methods))
                    if (m.Name == name && !m.IsAbstract && m.GetParameters().Length == 0) { found = m; break; }
            messageCache[(type, name)] = found;
            return found;
        }

        // for SendMessage: a one-parameter method taking the value, else a parameterless one
        internal static (MethodInfo, bool) FindReceiver(Type type, string name, object value)
        {
            MethodInfo none = null, one = null;
            for (var t = type; !IsScriptBase(t); t = t.BaseType)
                foreach (var m in t.GetMethods(Methods))
                {
                    if (m.Name != name || m.IsAbstract) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0) none ??= m;
                    else if (ps.Length == 1 && (value is null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) one ??= m;
                }
            if (one != null && (value is not null || none == null)) return (one, true);
            return (none, false);
        }

        internal static void Send(Object target, string message)
        {
            var m = FindMessage(target.GetType(), message);
            if (m != null) Invoke(target, m, null);
        }

        // as in Unity, an exception in a script is logged and the game goes on
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        // ---------- components and lifecycle ----------

        static bool CanAwake(GameObject go) => !building && !go.IsAsset;

        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            if (c is RectTransform rt && go._transform is not RectTransform)
            {
                ReplaceTransform(go, rt);
                return rt;
            }
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Cloner.FillSerialized(mb);
                behaviours.Add(mb);
                if (lifecycle && go.Live) WakeComponent(mb);
            }
            return c;
        }

        static void ReplaceTransform(GameObject go, RectTransform rt)
        {
            var old = go._transform;
            rt.lp = old.lp; rt.lr = old.lr; rt.ls = old.ls;
            rt.parentT = old.parentT;
            if (old.parentT is not null) old.parentT.children[old.parentT.children.FindIndex(t => ReferenceEquals(t, old))] = rt;
            rt.children = old.children;
            foreach (var child in rt.children) child.parentT = rt;
            go.components[0] = rt;
            go._transform = rt;
            MarkDestroyed(old);
        }

        // Awake (first time, when allowed) then OnEnable (when enabled)
        static void WakeComponent(MonoBehaviour mb)
        {
            var go = mb.go;
            if (!mb.awoken)
            {
                if (!CanAwake(go)) return;
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb._enabled && !mb.enableCalled && !mb.destroyed && go.Live)
            {
                mb.enableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        static void WakeComponents(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!go.Live) return;
                if (c is MonoBehaviour mb && !mb.destroyed) WakeComponent(mb);
                else if (c is Animator animator && CanAwake(go)) animator.Enter();
            }
        }

        // go has just become live: wake it and its active children
        internal static void Activate(GameObject go)
        {
            WakeComponents(go);
            foreach (var child in go._transform.children.ToArray())
                if (go.Live && child.go.active) Activate(child.go);
        }

        // go has just stopped being live: OnDisable, and its coroutines end
        internal static void Deactivate(GameObject go)
        {
            animationEvents.RemoveAll(p => ReferenceEquals(p.player.go, go));
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed) Disable(mb);
                else if (c is Animator animator) animator.entered = false;
            }
            foreach (var child in go._transform.children.ToArray())
                if (child.go.active) Deactivate(child.go);
        }

        static void Disable(MonoBehaviour mb)
        {
            StopCoroutines(mb);
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            Send(mb, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb._enabled)
            {
                if (mb.awoken && !mb.enableCalled && mb.go.Live)
                {
                    mb.enableCalled = true;
                    Send(mb, "OnEnable");
                }
            }
            else if (mb.enableCalled)
            {
                mb.enableCalled = false;
                Send(mb, "OnDisable");
            }
        }

        // ---------- destruction ----------

        static bool IsAssetObject(Object obj) =>
            obj is GameObject g ? g.IsAsset : obj is Component c && c.go is not null && c.go.IsAsset;

        internal static void DestroyLater(Object obj)
        {
            if (Object.IsNull(obj)) return;
            pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (IsAssetObject(obj))
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            switch (obj)
            {
                case GameObject go: DestroyGameObject(go); break;
                case Transform: Debug.LogError("Destroying the transform component is not permitted."); break;
                case Component c: DestroyComponent(c); break;
                case ScriptableObject so:
                    Send(so, "OnDisable");
                    Send(so, "OnDestroy");
                    MarkDestroyed(so);
                    break;
                default: MarkDestroyed(obj); break;
            }
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var child in go._transform.children) Collect(child.go, into);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.destroying) return;
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (var g in all) g.destroying = true;
            foreach (var g in all)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb) Disable(mb);
            foreach (var g in all)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
            var parent = go._transform.parentT;
            if (parent is not null) RemoveRef(parent.children, go._transform);
            go._transform.parentT = null;
            foreach (var g in all)
            {
                foreach (var c in g.components) MarkDestroyed(c);
                MarkDestroyed(g);
            }
            behaviours.RemoveAll(b => b.destroyed);
            gameObjects.RemoveAll(g => g.destroyed);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Disable(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
                RemoveRef(behaviours, mb);
            }
            RemoveRef(c.go.components, c);
            MarkDestroyed(c);
        }

        static void MarkDestroyed(Object obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            if (obj is MonoBehaviour mb) StopCoroutines(mb);
        }

        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.go;
            if (Object.IsNull(go)) return;
            if (go._transform.parentT is not null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.keepOnLoad = true;
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.go.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.lastFrame = frame;
            co.resumeAt = double.NegativeInfinity;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) co.done = true;
            if (co.done) return;
            // Only WaitForSeconds delays a resume; any other yielded value resumes on the next
            // frame, as null does. Unity instead waits for the end of the same frame on
            // WaitForEndOfFrame, and for a yielded Coroutine to finish.
            if (co.routine.Current is WaitForSeconds wait) co.resumeAt = Time.now + wait.seconds;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.lastFrame == frame) continue;
                if (Time.now + 1e-6 < co.resumeAt) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in coroutines)
                if (ReferenceEquals(co.owner, owner) && ReferenceEquals(co.routine, routine)) co.done = true;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
                if (ReferenceEquals(co.owner, owner)) co.done = true;
        }

        // ---------- animation events ----------

        internal sealed class PendingEvent
        {
            internal Component player;
            internal double at;
            internal AnimationEvent evt;
        }

        internal static readonly List<PendingEvent> animationEvents = new List<PendingEvent>();

        // the player's clip is replaced: its events wait for their time from now
        internal static void PlayClip(Component player, AnimationClip clip)
        {
            animationEvents.RemoveAll(p => ReferenceEquals(p.player, player));
            if (clip == null || !player.go.Live) return;
            foreach (var evt in clip.events)
                animationEvents.Add(new PendingEvent { player = player, at = Time.now + evt.time, evt = evt });
        }

        static void RunAnimationEvents()
        {
            while (true)
            {
                PendingEvent next = null;
                foreach (var p in animationEvents)
                    if (p.at <= Time.now + 1e-6 && (next == null || p.at < next.at)) next = p;
                if (next == null) return;
                animationEvents.Remove(next);
                if (next.player.destroyed || !next.player.go.Live) continue;
                next.player.go.SendMessage(next.evt.functionName, next.evt.stringParameter);
            }
        }

        // ---------- scenes ----------

        internal static void RegisterScene(string name, Action builder)
        {
            int i = SceneIndex(name);
            if (i >= 0) sceneBuilders[i] = builder;
            else { sceneNames.Add(name); sceneBuilders.Add(builder); }
        }

        internal static int SceneIndex(string name) => sceneNames.IndexOf(name);
        internal static int CurrentSceneIndex => SceneIndex(currentScene);

        internal static void UnknownScene(string name) =>
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");

        internal static void RequestLoad(string name)
        {
            if (SceneIndex(name) >= 0) pendingScene = name;
            else UnknownScene(name);
        }

        internal static void RequestLoad(int index)
        {
            if (index >= 0 && index < sceneNames.Count) pendingScene = sceneNames[index];
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
        }

        // every scene object not kept with DontDestroyOnLoad goes, then the builder runs and the new objects wake up
        internal static void LoadSceneNow(string name)
        {
            foreach (var go in gameObjects.ToArray())
                if (!go.destroyed && go._transform.parentT is null && !go.asset && !go.keepOnLoad) DestroyGameObject(go);
            currentScene = name;
            building = true;
            try { sceneBuilders[SceneIndex(name)](); }
            finally { building = false; }
            foreach (var go in gameObjects.ToArray())
                if (go.Live) WakeComponents(go);
            Player.RaiseSceneLoaded(name);
        }

        // ---------- fresh start ----------

        internal static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            animationEvents.Clear();
            pendingDestroy.Clear();
            sceneNames.Clear();
            sceneBuilders.Clear();
            currentScene = "";
            pendingScene = null;
            building = false;
            frame = 0;
            Time.Reset();
            Input.Reset();
            Application.Reset();
            Screen.width = 1080;
            Screen.height = 1920;
            QualitySettings.level = QualitySettings.DefaultLevel;
            AudioListener.pause = false;
            Gizmos.color = Color.white;
            EventSystems.EventSystem.current = null;
            Random.rng = new System.Random();
        }
    }
}
