// Stand-in for Unity's player loop and object bookkeeping (messages by name, activation, Awake/OnEnable/Start/Update,
// coroutines, Invoke, Destroy, Instantiate, scenes): the engine side the scripts in src depend on. Internal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(Object obj, double due)> delayedDestroy = new List<(Object, double)>();
        static readonly Dictionary<MonoBehaviour, List<Coroutine>> routinesOf = new Dictionary<MonoBehaviour, List<Coroutine>>();
        static int buildDepth;
        static List<MonoBehaviour> deferred = new List<MonoBehaviour>();
        static bool dirty;

        sealed class InvokeEntry { public MonoBehaviour mb; public string name; public double due; public float rate; public int frame; public bool dead; }

        // ---------------------------------------------------------------- registry
        internal static void Register(GameObject g)
        {
            g.sceneHandle = Scenes.activeHandle;
            live.Add(g);
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var l = new List<GameObject>();
            void Walk(Transform t) { l.Add(t.go); foreach (var c in t.children) Walk(c); }
            Walk(root.tr);
            return l;
        }

        internal static void SetAsset(GameObject root, bool asset)
        {
            foreach (var g in Subtree(root))
            {
                if (g.isAsset == asset) continue;
                g.isAsset = asset;
                if (asset)
                {
                    live.Remove(g);
                    foreach (var c in g.components) if (c is MonoBehaviour mb) behaviours.Remove(mb);
                }
                else
                {
                    g.sceneHandle = root.tr.parentTr != null ? root.tr.parentTr.go.sceneHandle : Scenes.activeHandle;
                    live.Add(g);
                    foreach (var c in g.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
                }
            }
        }
        internal static void SetScene(GameObject root, int handle)
        {
            foreach (var g in Subtree(root)) g.sceneHandle = handle;
        }

        // ---------------------------------------------------------------- messages by name
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int preferArgs)
        {
            var key = (type, name, preferArgs);
            if (methodCache.TryGetValue(key, out var m)) return m;
            MethodInfo best = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    int n = mi.GetParameters().Length;
                    if (n > 1) continue;
                    if (n == preferArgs) { best = mi; break; }
                    if (best == null) best = mi;
                }
                if (best != null) break;
            }
            methodCache[key] = best;
            return best;
        }

        internal static bool Call(Component target, string message, object arg = null, bool hasArg = false)
        {
            var m = FindMethod(target.GetType(), message, hasArg ? 1 : 0);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                var a = arg;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                args = new[] { a };
            }
            try
            {
                var r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }

        internal static int SendToObject(GameObject g, string message, object arg, bool hasArg)
        {
            int n = 0;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Call(c, message, arg, hasArg)) n++;
            return n;
        }

        // ---------------------------------------------------------------- components and activation
        // A script (or a serialized class) with no parameterless constructor is still made, its constructors not run, as Unity makes it.
        static object NewInstance(Type type) => type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        internal static Component AddComponent(GameObject g, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return g.tr;
            if (type == typeof(RectTransform)) return MakeRect(g);
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && g.GetComponent(rc.m_Type0) == null) AddComponent(g, rc.m_Type0);
            var c = (Component)NewInstance(type);
            c.go = g;
            g.components.Add(c);
            if (c is MonoBehaviour mb && !g.isAsset)
            {
                behaviours.Add(mb);
                Sync(mb);
            }
            return c;
        }

        static RectTransform MakeRect(GameObject g)
        {
            if (g.tr is RectTransform rt) return rt;
            var old = g.tr;
            rt = new RectTransform { go = g };
            rt.localPosition = old.localPosition; rt.localRotation = old.localRotation; rt.localScale = old.localScale;
            rt.parentTr = old.parentTr;
            if (old.parentTr != null) old.parentTr.children[old.parentTr.children.IndexOf(old)] = rt;
            foreach (var ch in old.children) { ch.parentTr = rt; rt.children.Add(ch); }
            old.children.Clear();
            old.destroyed = true;
            g.components[g.components.IndexOf(old)] = rt;
            g.tr = rt;
            return rt;
        }

        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            change();
            foreach (var g in Subtree(root)) SyncObject(g);
        }
        internal static void SyncObject(GameObject g)
        {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) Sync(mb);
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's state.
        internal static void Sync(MonoBehaviour mb)
        {
            var g = mb.go;
            if (mb.destroyed || g == null || g.isAsset || g.destroyed) return;
            bool active = g.activeInHierarchy;
            if (active && !mb.awoken)
            {
                if (buildDepth > 0) { if (!deferred.Contains(mb)) deferred.Add(mb); return; }
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
                active = g.activeInHierarchy;
            }
            if (!mb.awoken) return;
            bool should = active && mb.enabledFlag;
            if (should && !mb.enabledCalled) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
            else if (!should && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
            if (!g.activeInHierarchy) StopCoroutines(mb, c => true);
        }

        internal static void BeginBuild() => buildDepth++;
        internal static void EndBuild()
        {
            if (--buildDepth > 0) return;
            var q = deferred;
            deferred = new List<MonoBehaviour>();
            foreach (var mb in q) Sync(mb);
        }

        // ---------------------------------------------------------------- destroy
        internal static void Destroy(Object obj, float t)
        {
            if (Object.IsNull(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            if (t > 0f) delayedDestroy.Add((obj, Time.timeD + t));
            else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject g)
            {
                var sub = Subtree(g);
                foreach (var o in sub)
                    foreach (var c in o.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabledCalled && !mb.destroyed) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                foreach (var o in sub)
                    foreach (var c in o.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                g.tr.parentTr?.children.Remove(g.tr);
                foreach (var o in sub)
                {
                    foreach (var c in o.components) { if (c is MonoBehaviour mb) Retire(mb); c.destroyed = true; }
                    o.destroyed = true;
                }
                dirty = true;
            }
            else if (obj is Component c)
            {
                if (c is Transform) return;
                // No RequireComponent dependants are checked before removal in this stub. Unity
                // refuses to destroy a component that another component on the same object
                // requires and logs an error instead.
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                    Retire(mb);
                    dirty = true;
                }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
            if (buildDepth == 0 && !batch) Purge();
        }
        static bool batch;
        static void Retire(MonoBehaviour mb)
        {
            StopCoroutines(mb, x => true);
            CancelInvokes(mb, null);
        }
        internal static void Purge()
        {
            if (!dirty) return;
            dirty = false;
            live.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (Object.IsNull(g)) return;
            if (g.tr.parentTr != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            if (!g.isAsset) SetScene(g, Scenes.DontDestroyHandle);
        }

        // ---------------------------------------------------------------- find
        internal static GameObject FindGameObject(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Purge();
            if (name.IndexOf('/') < 0)
            {
                foreach (var g in live) if (g.name == name && g.activeInHierarchy) return g;
                return null;
            }
            bool rooted = name[0] == '/';
            var parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            var rest = string.Join("/", parts, 1, parts.Length - 1);
            foreach (var g in live)
            {
                if (g.name != parts[0] || !g.activeInHierarchy || (rooted && g.tr.parentTr != null)) continue;
                var t = rest.Length == 0 ? g.tr : g.tr.Find(rest);
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }

        internal static Object FindObjectOfType(Type type)
        {
            Purge();
            foreach (var g in live)
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) return g;
                foreach (var c in g.components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }
        internal static List<Object> FindObjectsOfType(Type type)
        {
            Purge();
            var l = new List<Object>();
            foreach (var g in live)
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) l.Add(g);
                foreach (var c in g.components) if (type.IsInstanceOfType(c) && !c.destroyed) l.Add(c);
            }
            return l;
        }

        // ---------------------------------------------------------------- instantiate
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map);
            if (worldSpace || parent == null)
            {
                clone.tr.localPosition = srcGo.tr.position;
                clone.tr.localRotation = srcGo.tr.rotation;
            }
            BeginBuild();
            try
            {
                if (parent != null)
                {
                    clone.tr.parentTr = parent;
                    parent.children.Add(clone.tr);
                    if (worldSpace)
                    {
                        var wp = clone.tr.localPosition; var wr = clone.tr.localRotation;
                        clone.tr.position = wp; clone.tr.rotation = wr;
                    }
                }
                if (position.HasValue) clone.tr.position = position.Value;
                if (rotation.HasValue) clone.tr.rotation = rotation.Value;
                if (parent == null || !parent.go.isAsset)
                {
                    SetAsset(clone, false);
                    foreach (var g in Subtree(clone)) SyncObject(g);
                }
            }
            finally { EndBuild(); }
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, isStatic = src.isStatic };
            g.activeSelfFlag = src.activeSelfFlag;
            map[src] = g;
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                if (c is Transform st)
                {
                    if (st is RectTransform srt)
                    {
                        var rt = MakeRect(g);
                        rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot; rt.sizeDelta = srt.sizeDelta;
                    }
                    g.tr.localPosition = st.localPosition; g.tr.localRotation = st.localRotation; g.tr.localScale = st.localScale;
                    map[st] = g.tr;
                    continue;
                }
                var nc = (Component)NewInstance(c.GetType());
                nc.go = g;
                if (nc is Behaviour nb) nb.enabledFlag = ((Behaviour)c).enabledFlag;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.tr.children)
            {
                if (child.destroyed) continue;
                var cc = CloneTree(child.go, map);
                cc.tr.parentTr = g.tr;
                g.tr.children.Add(cc.tr);
            }
            return g;
        }

        static readonly Assembly stubAssembly = typeof(Object).Assembly;
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool stub = t.Assembly == stubAssembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!stub && !IsSerialized(f)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map, stub, depth));
                }
            }
        }
        // Unity copies the serialized fields of a script: public or [SerializeField], of a type it can serialize.
        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && CanSerialize(f.FieldType, true);
        }
        static bool CanSerialize(Type t, bool allowContainer)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (allowContainer && t.IsArray && t.GetArrayRank() == 1) return CanSerialize(t.GetElementType(), false);
            if (allowContainer && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanSerialize(t.GetGenericArguments()[0], false);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return t.Assembly == stubAssembly && !typeof(Delegate).IsAssignableFrom(t);
            if (t.Assembly == stubAssembly) return true;   // Unity's own serializable types (Vector3, Color, UnityEvent ...)
            return t.IsSerializable;
        }
        static object Remap(object v, Dictionary<Object, Object> map, bool stub, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    {
                        var na = (Array)a.Clone();
                        var et = a.GetType().GetElementType();
                        if (!et.IsPrimitive && !et.IsEnum)
                            for (int i = 0; i < na.Length; i++) na.SetValue(Remap(a.GetValue(i), map, stub, depth + 1), i);
                        return na;
                    }
            }
            var type = v.GetType();
            if (type.IsValueType || depth > 10) return v;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var nl = (IList)Activator.CreateInstance(type, src.Count);
                foreach (var e in src) nl.Add(Remap(e, map, stub, depth + 1));
                return nl;
            }
            if (stub && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var src = (IDictionary)v;
                var nd = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in src) nd[e.Key] = Remap(e.Value, map, stub, depth + 1);
                return nd;
            }
            // a [Serializable] plain class of the game's scripts is serialized by value, as Unity does
            if (type.Assembly != stubAssembly && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly)
            {
                var copy = NewInstance(type);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (mb.go == null || !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            if (!routinesOf.TryGetValue(mb, out var l)) routinesOf[mb] = l = new List<Coroutine>();
            l.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done && c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                var y = top.Current;
                c.waitFrame = Time.frameCount;
                if (y is IEnumerator nested && !(y is Coroutine)) { c.stack.Push(nested); continue; }
                c.waitFor = y;
                if (y is WaitForSeconds ws) c.waitUntil = Time.timeD + ws.seconds;
                return;
            }
            Finish(c);
        }
        static void Finish(Coroutine c)
        {
            c.done = true;
            if (c.owner != null && routinesOf.TryGetValue(c.owner, out var l)) { l.Remove(c); if (l.Count == 0) routinesOf.Remove(c.owner); }
        }

        internal enum Phase { Update, Fixed, EndOfFrame }
        static void RunCoroutines(Phase phase)
        {
            int n = coroutines.Count;
            for (int i = 0; i < n && i < coroutines.Count; i++)
            {
                var c = coroutines[i];
                if (c.done) continue;
                if (c.owner.destroyed) { Finish(c); continue; }
                bool ready;
                switch (c.waitFor)
                {
                    case WaitForEndOfFrame _: ready = phase == Phase.EndOfFrame; break;
                    case WaitForFixedUpdate _: ready = phase == Phase.Fixed; break;
                    case WaitForSeconds _: ready = phase == Phase.Update && Time.frameCount > c.waitFrame && Time.timeD >= c.waitUntil; break;
                    case Coroutine other: ready = phase == Phase.Update && other.done; break;
                    default: ready = phase == Phase.Update && Time.frameCount > c.waitFrame; break;
                }
                if (ready) { c.waitFor = null; Advance(c); }
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Whether a behaviour on g other than but still runs a coroutine.
        internal static bool Running(GameObject g, MonoBehaviour but)
        {
            foreach (var r in routinesOf) if (r.Key.go == g && r.Key != but) return true;
            return false;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            if (!routinesOf.TryGetValue(mb, out var l)) return;
            foreach (var c in l.ToArray()) if (which(c)) Finish(c);
        }

        // ---------------------------------------------------------------- invoke
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            if (rate == 0f) { Debug.LogError("InvokeRepeating: repeat rate must be positive"); return; }
            invokes.Add(new InvokeEntry { mb = mb, name = name, due = Time.timeD + time, rate = rate, frame = Time.frameCount });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string name)
        {
            foreach (var e in invokes) if (e.mb == mb && (name == null || e.name == name)) e.dead = true;
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name) => invokes.Exists(e => e.mb == mb && e.name == name && !e.dead);
        static void RunInvokes()
        {
            int n = invokes.Count;
            for (int i = 0; i < n && i < invokes.Count; i++)
            {
                var e = invokes[i];
                if (e.dead) continue;
                if (e.mb.destroyed) { e.dead = true; continue; }
                if (Time.frameCount <= e.frame || Time.timeD < e.due) continue;
                if (e.rate > 0f) e.due += e.rate; else e.dead = true;
                if (!Call(e.mb, e.name))
                    Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.name + " couldn't be called.");
            }
            invokes.RemoveAll(x => x.dead);
        }

        // ---------------------------------------------------------------- the frame
        internal static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            Purge();

            var snap = behaviours.ToArray();
            foreach (var mb in snap)
                if (!mb.started && mb.awoken && mb.enabledCalled && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }

            while (Time.fixedTimeD + Time.fixedDeltaTime <= Time.timeD)
            {
                Time.fixedTimeD += Time.fixedDeltaTime;
                foreach (var mb in behaviours.ToArray())
                    if (mb.started && mb.enabledCalled && !mb.destroyed) Call(mb, "FixedUpdate");
                RunCoroutines(Phase.Fixed);
            }

            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.enabledCalled && !mb.destroyed) Call(mb, "Update");
            RunCoroutines(Phase.Update);
            RunInvokes();
            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.enabledCalled && !mb.destroyed) Call(mb, "LateUpdate");
            RunCoroutines(Phase.EndOfFrame);

            for (int i = 0; i < delayedDestroy.Count; i++)
                if (Time.timeD >= delayedDestroy[i].due) { pendingDestroy.Add(delayedDestroy[i].obj); delayedDestroy.RemoveAt(i--); }
            while (pendingDestroy.Count > 0)
            {
                var l = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in l) DestroyNow(o);
            }
            Scenes.RunPending();
        }

        internal static void UnloadSceneObjects()
        {
            batch = true;
            try
            {
                foreach (var g in live.ToArray())
                    if (!g.destroyed && g.tr.parentTr == null && g.sceneHandle != Scenes.DontDestroyHandle) DestroyNow(g);
            }
            finally { batch = false; Purge(); }
        }

        internal static void DropEverything()
        {
            foreach (var g in live) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            live.Clear(); behaviours.Clear(); coroutines.Clear(); routinesOf.Clear(); invokes.Clear();
            pendingDestroy.Clear(); delayedDestroy.Clear(); deferred.Clear(); buildDepth = 0; dirty = false; batch = false;
        }

        internal static void CallOnAll(string message)
        {
            foreach (var mb in behaviours.ToArray()) if (!mb.destroyed && mb.awoken) Call(mb, message);
        }
    }
}
