// The engine stand-in's core: object registry, message dispatch by reflection, the frame loop,
// coroutines, Invoke, deferred Destroy, scene loading and Instantiate's copy of serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        /// <summary>Every GameObject not yet destroyed (prefab assets too), in creation order.</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        /// <summary>While true (a scene is being built, or before the first scene) no messages are sent.</summary>
        internal static bool building = true;
        /// <summary>Objects created while building: they get Awake/OnEnable when the build ends.</summary>
        private static readonly List<GameObject> pending = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<double, Object>> timedDestroys = new List<KeyValuePair<double, Object>>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        private static readonly Dictionary<(Type, Type), FieldInfo[]> fieldCache = new Dictionary<(Type, Type), FieldInfo[]>();
        internal static bool quitRequested;

        private class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public int frame;
        }

        // ---- registry ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building)
            {
                pending.Add(go);
            }
        }

        /// <summary>Active in the hierarchy, not destroyed, not a prefab asset: receives messages, is found.</summary>
        internal static bool Live(GameObject go)
        {
            return !ReferenceEquals(go, null) && !go.destroyed && go.activeInHierarchy && !go.IsAsset;
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (Live(go))
                {
                    yield return go;
                }
            }
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                    continue;
                }
                for (int i = 0; i < go.components.Count; i++)
                {
                    Component c = go.components[i];
                    if (type.IsInstanceOfType(c) && !c.destroyed)
                    {
                        yield return c;
                    }
                }
            }
        }

        internal static string PathOf(GameObject go)
        {
            return go.tr.parentT == null ? go.name : PathOf(go.tr.parentT.owner) + "/" + go.name;
        }

        /// <summary>Name "B", path "A/B" (B under a parent named A), or "/A/B" (from a root).</summary>
        internal static bool MatchesPath(GameObject go, string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            Transform t = go.tr;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.owner.name != parts[i])
                {
                    return false;
                }
                t = t.parentT;
            }
            return !rooted || t == null;
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            var c = (Component)(type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
            c.owner = go;
            go.components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                behaviours.Add(mb);
            }
            return c;
        }

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && building)
            {
                Defer(c.owner);
            }
            else if (mb != null && Live(c.owner))
            {
                Wake(mb);
            }
        }

        /// <summary>While building, an object whose state changes gets its messages when the build ends.</summary>
        private static void Defer(GameObject go)
        {
            if (!pending.Contains(go))
            {
                pending.Add(go);
            }
        }

        // ---- lifecycle messages ----

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, false);
            }
            if (mb.enabledFlag && !mb.enabledSent && !mb.destroyed && Live(mb.owner))
            {
                mb.enabledSent = true;
                Call(mb, "OnEnable", null, false);
            }
        }

        private static void Sleep(MonoBehaviour mb)
        {
            StopCoroutines(mb, c => true);
            if (mb.enabledSent)
            {
                mb.enabledSent = false;
                Call(mb, "OnDisable", null, false);
            }
        }

        /// <summary>After the object's active state, parent or asset state changed: Awake/OnEnable or OnDisable.</summary>
        internal static void LiveChanged(GameObject go, bool wasLive)
        {
            bool now = Live(go);
            if (building)
            {
                var tree = new List<GameObject>();
                Collect(go, tree);
                tree.ForEach(Defer);
            }
            else if (now != wasLive)
            {
                ForTree(go, now);
            }
        }

        private static void ForTree(GameObject go, bool activate)
        {
            foreach (Component c in go.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed || Live(go) != activate)
                {
                    continue;
                }
                if (activate)
                {
                    Wake(mb);
                }
                else
                {
                    Sleep(mb);
                }
            }
            foreach (Transform child in go.tr.children.ToArray())
            {
                if (child.owner.activeFlag)
                {
                    ForTree(child.owner, activate);
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (building)
            {
                Defer(mb.owner);
                return;
            }
            if (mb.destroyed || !Live(mb.owner))
            {
                return;
            }
            if (mb.enabledFlag)
            {
                Wake(mb);
            }
            else if (mb.enabledSent)
            {
                mb.enabledSent = false;
                Call(mb, "OnDisable", null, false);
            }
        }

        /// <summary>Ends a build: Awake/OnEnable on the built (or changed) objects that are active, in creation order.</summary>
        internal static void FinishBuild()
        {
            building = false;
            var list = pending.ToArray();
            pending.Clear();
            foreach (GameObject go in list)
            {
                foreach (Component c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed)
                    {
                        continue;
                    }
                    if (!Live(go))
                    {
                        Sleep(mb);
                        continue;
                    }
                    Wake(mb);
                    if (!mb.enabledFlag && mb.enabledSent)
                    {
                        mb.enabledSent = false;
                        Call(mb, "OnDisable", null, false);
                    }
                }
            }
        }

        // ---- message dispatch ----

        private static MethodInfo[] Methods(Type type, string name)
        {
            var key = (type, name);
            MethodInfo[] found;
            if (!methodCache.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                        {
                            list.Add(m);
                        }
                    }
                    if (list.Count > 0)
                    {
                        break;
                    }
                }
                found = list.ToArray();
                methodCache[key] = found;
            }
            return found;
        }

        /// <summary>Calls a message by name (any access); a method returning IEnumerator runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            MethodInfo[] ms = Methods(mb.GetType(), name);
            if (ms.Length == 0)
            {
                return false;
            }
            Invoke(mb, ms, name, arg, hasArg, true);
            return true;
        }

        internal static object CallForResult(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo[] ms = Methods(mb.GetType(), name);
            return ms.Length == 0 ? null : Invoke(mb, ms, name, arg, arg != null, false);
        }

        private static object Invoke(MonoBehaviour mb, MethodInfo[] ms, string name, object arg, bool hasArg, bool runCoroutine)
        {
            MethodInfo m = ms[0];
            foreach (MethodInfo candidate in ms)
            {
                if (candidate.GetParameters().Length == (hasArg ? 1 : 0))
                {
                    m = candidate;
                    break;
                }
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args[0] = arg != null ? arg : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
            }
            try
            {
                object result = m.Invoke(mb, args);
                if (runCoroutine && result is IEnumerator)
                {
                    StartCoroutine(mb, (IEnumerator)result, name);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>Sends a message to every MonoBehaviour on an active scene object.</summary>
        internal static void Broadcast(string name, object arg, bool hasArg, bool enabledOnly)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.awoken && Live(mb.owner) && (!enabledOnly || mb.enabledFlag))
                {
                    Call(mb, name, arg, hasArg);
                }
            }
        }

        // ---- frame loop ----

        private static bool Updatable(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabledFlag && mb.awoken && Live(mb.owner);
        }

        /// <summary>Runs one frame: Start, Update, Invoke and timers, coroutines, LateUpdate, end of frame.</summary>
        internal static void RunFrame()
        {
            Time.Advance();
            // Behaviours created during a Start (instantiated there) start in the same frame, as in Unity.
            for (int known = -1; known != behaviours.Count;)
            {
                known = behaviours.Count;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    StartIfNeeded(mb);
                }
            }
            var snapshot = behaviours.ToArray();
            // FixedUpdate runs exactly once per frame here, before every Update. Unity instead
            // calls it on its own fixed time step, so a Unity frame may get no FixedUpdate calls
            // or several.
            foreach (MonoBehaviour mb in snapshot)
            {
                if (Updatable(mb))
                {
                    Call(mb, "FixedUpdate", null, false);
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                StartIfNeeded(mb);
                if (Updatable(mb))
                {
                    Call(mb, "Update", null, false);
                }
            }
            RunInvokes();
            RunTimers();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in snapshot)
            {
                if (Updatable(mb) && mb.started)
                {
                    Call(mb, "LateUpdate", null, false);
                }
            }
            RunCoroutines(true);
            ProcessDestroys();
            SceneManager.ProcessLoads();
            Input.EndFrame();
        }

        private static void StartIfNeeded(MonoBehaviour mb)
        {
            if (!mb.started && Updatable(mb))
            {
                mb.started = true;
                Call(mb, "Start", null, false);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!building && !Live(owner.owner))
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner == (object)owner && match(co))
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
            }
        }

        /// <summary>Runs the coroutine until its next yield; nested enumerators run at once.</summary>
        private static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    co.stack.Clear();
                }
                if (co.done)
                {
                    return;
                }
                if (!more)
                {
                    if (co.stack.Count > 0)
                    {
                        co.stack.Pop();
                    }
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        coroutines.Remove(co);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    co.stack.Push((IEnumerator)y);
                    continue;
                }
                co.wait = y;
                co.yieldFrame = Time.frameCount;
                var w = y as WaitForSeconds;
                co.resumeAt = w == null ? 0 : Time.scaledTime + w.seconds;
                return;
            }
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.wait;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || Time.frameCount <= co.yieldFrame)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.scaledTime >= co.resumeAt - 1e-6;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).done;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner.destroyed || !Live(co.owner.owner))
                {
                    co.done = true;
                    coroutines.Remove(co);
                    continue;
                }
                if (Ready(co, endOfFrame))
                {
                    Step(co);
                }
            }
        }

        // ---- Invoke and timers ----

        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add(new InvokeEntry { target = target, method = method, due = Time.scaledTime + time, frame = Time.frameCount });
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.target.destroyed)
                {
                    invokes.Remove(e);
                    continue;
                }
                if (Time.frameCount <= e.frame || Time.scaledTime < e.due - 1e-6 || !invokes.Contains(e))
                {
                    continue;
                }
                invokes.Remove(e);
                if (!Call(e.target, e.method, null, false))
                {
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                }
            }
        }

        /// <summary>Runs the action once game time reaches Time.time + delay (during a frame, after Update).</summary>
        internal static void Schedule(float delay, Action action)
        {
            timers.Add(new KeyValuePair<double, Action>(Time.scaledTime + delay, action));
        }

        private static void RunTimers()
        {
            foreach (var t in timers.ToArray())
            {
                if (Time.scaledTime >= t.Key - 1e-6)
                {
                    timers.Remove(t);
                    t.Value();
                }
            }
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null || IsAsset(obj))
            {
                return;
            }
            if (t > 0f)
            {
                timedDestroys.Add(new KeyValuePair<double, Object>(Time.scaledTime + t, obj));
            }
            else if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        private static void ProcessDestroys()
        {
            foreach (var t in timedDestroys.ToArray())
            {
                if (Time.scaledTime >= t.Key - 1e-6)
                {
                    timedDestroys.Remove(t);
                    destroyQueue.Add(t.Value);
                }
            }
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy, children with their parent.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null || IsAsset(obj))
            {
                return;
            }
            var go = obj as GameObject;
            var comp = obj as Component;
            // Destroying a Transform here destroys its GameObject and the whole tree under it.
            // Unity refuses to destroy a Transform component and only logs an error.
            if (go == null && comp is Transform)
            {
                go = comp.owner;
            }
            if (go != null)
            {
                var tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        Unhook(c);
                    }
                }
                if (go.tr.parentT != null)
                {
                    go.tr.parentT.children.Remove(go.tr);
                    go.tr.parentT = null;
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                    pending.Remove(g);
                }
            }
            else if (comp != null)
            {
                Unhook(comp);
                comp.destroyed = true;
                if (comp.owner != null)
                {
                    comp.owner.components.Remove(comp);
                }
            }
            else
            {
                obj.destroyed = true;
            }
        }

        /// <summary>Prefab assets are not destroyed (Unity refuses, to avoid data loss).</summary>
        private static bool IsAsset(Object obj)
        {
            var go = obj as GameObject ?? (obj is Component ? ((Component)obj).owner : null);
            if (go != null && go.IsAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss: " + go.name);
                return true;
            }
            return false;
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform c in go.tr.children)
            {
                Collect(c.owner, tree);
            }
        }

        private static void Unhook(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed)
            {
                return;
            }
            Sleep(mb);
            behaviours.Remove(mb);
            if (mb.awoken)
            {
                Call(mb, "OnDestroy", null, false);
            }
            mb.destroyed = true;
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component ? ((Component)target).owner : null);
            if (go != null)
            {
                // Given an object that has a parent, this marks its root as kept, so the whole
                // hierarchy survives scene loads. Unity's DontDestroyOnLoad works only on root
                // objects and their components; for a child it only logs a warning.
                go.tr.root.owner.keepOnLoad = true;
            }
        }

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad (and not built since the last build began).</summary>
        internal static void ClearScene()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.tr.parentT == null && !go.assetRoot && !go.keepOnLoad && !pending.Contains(go))
                {
                    DestroyNow(go);
                }
            }
            timedDestroys.RemoveAll(t => t.Value == null);
            destroyQueue.RemoveAll(o => o == null);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool worldStays, bool hasPose, Vector3 pos, Quaternion rot)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject srcRoot = original as GameObject ?? (original is Component ? ((Component)original).owner : null);
            if (srcRoot == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, typeof(Object), 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root = CloneTree(srcRoot, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyComponent((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            root.name = srcRoot.name + "(Clone)";
            Transform rt = root.tr;
            if (hasPose)
            {
                rt.SetParent(parent, false);
                rt.position = pos;
                rt.rotation = rot;
            }
            else if (parent == null || worldStays)
            {
                rt.position = srcRoot.tr.position;
                rt.rotation = srcRoot.tr.rotation;
                rt.SetParent(parent, true);
            }
            else
            {
                rt.SetParent(parent, false);
            }
            if (!building && Live(root))
            {
                ForTree(root, true);
            }
            return original is GameObject ? root : (Object)map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.tr is RectTransform);
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeFlag = src.activeFlag;
            map[src] = go;
            map[src.tr] = go.tr;
            foreach (Component c in src.components)
            {
                if (!(c is Transform))
                {
                    map[c] = CreateComponent(go, c.GetType());
                }
            }
            foreach (Transform child in src.tr.children)
            {
                GameObject cc = CloneTree(child.owner, map);
                cc.tr.parentT = go.tr;
                go.tr.children.Add(cc.tr);
            }
            return go;
        }

        private static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            var st = src as Transform;
            if (st != null)
            {
                var dt = (Transform)dst;
                dt.localPos = st.localPos;
                dt.localRot = st.localRot;
                dt.localScl = st.localScl;
                CopyFields(src, dst, map, typeof(Transform), 0);
                return;
            }
            var sb = src as Behaviour;
            if (sb != null)
            {
                ((Behaviour)dst).enabledFlag = sb.enabledFlag;
            }
            CopyFields(src, dst, map, src is MonoBehaviour ? typeof(MonoBehaviour) : src is Behaviour ? typeof(Behaviour) : typeof(Component), 0);
        }

        private static bool IsStubType(Type t) { return t.Assembly == typeof(Engine).Assembly; }

        /// <summary>Copies the fields Unity would serialize (all fields of stand-in types) declared below stopAt.</summary>
        private static void CopyFields(object src, object dst, Dictionary<object, object> map, Type stopAt, int depth)
        {
            var key = (src.GetType(), stopAt);
            FieldInfo[] fields;
            if (!fieldCache.TryGetValue(key, out fields))
            {
                var list = new List<FieldInfo>();
                for (Type t = src.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (IsSerialized(f))
                        {
                            list.Add(f);
                        }
                    }
                }
                fields = list.ToArray();
                fieldCache[key] = fields;
            }
            foreach (FieldInfo f in fields)
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth + 1));
            }
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsNotSerialized || f.IsInitOnly && !IsStubType(f.DeclaringType))
            {
                return false;
            }
            if (IsStubType(f.DeclaringType))
            {
                return true;
            }
            bool marked = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
            return marked && SerializableType(f.FieldType);
        }

        private static bool SerializableType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return SerializableType(t.GetGenericArguments()[0]);
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsStubType(t)
                || (!t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System")));
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v is Delegate || v is Type || v.GetType().IsPrimitive || v.GetType().IsEnum)
            {
                return v;
            }
            var o = v as Object;
            if (o != null)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : v;
            }
            if (depth > 12)
            {
                return null;
            }
            var ev = v as UnityEngine.Events.UnityEvent;
            if (ev != null)
            {
                return ev.Clone(target => { object m; return map.TryGetValue(target, out m) ? m : target; });
            }
            Type t = v.GetType();
            var arr = v as Array;
            if (arr != null)
            {
                var copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            var dict = v as IDictionary;
            if (dict != null)
            {
                var copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict)
                {
                    copy[e.Key] = CopyValue(e.Value, map, depth + 1);
                }
                return copy;
            }
            var list = v as IList;
            if (list != null && t.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map, depth + 1));
                }
                return copy;
            }
            if (t.IsValueType && (IsStubType(t) || t.Namespace != null && t.Namespace.StartsWith("System")))
            {
                return v;
            }
            if (!IsStubType(t) && !t.IsDefined(typeof(SerializableAttribute), false))
            {
                return v;
            }
            object made = t.IsValueType ? v : New(t);
            CopyFields(v, made, map, typeof(object), depth);
            return made;
        }

        /// <summary>A new instance by its parameterless constructor (any access), else uninitialized.</summary>
        internal static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null || t.IsValueType
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}
