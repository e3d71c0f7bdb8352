// Stand-in for the Unity player loop (not a Unity API): the start and the tests call Loop.Step or
// Loop.Run to run frames. It keeps the scene's objects and sends Unity's messages in Unity's
// order: Awake, OnEnable, Start before the first Update, FixedUpdate with the 2D physics step,
// the Invoke timers that are due, Update, coroutines, LateUpdate, then the destroys of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Loop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static float fixedTime;

        /// <summary>While true (a scene builder runs), Awake and OnEnable wait until Loading ends.</summary>
        public static bool Loading;

        class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static List<GameObject> Objects() { return objects.Where(g => !g.destroyed && !g.asset).ToList(); }

        internal static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
            return list;
        }

        /// <summary>Marks a built hierarchy as a prefab asset: outside the scene, cloned by Instantiate.</summary>
        public static GameObject Asset(GameObject go)
        {
            foreach (GameObject g in Tree(go)) g.asset = true;
            return go;
        }

        /// <summary>Ends loading: the objects built so far wake as a loaded scene's do.</summary>
        public static void EndLoading()
        {
            Loading = false;
            List<Component> list = new List<Component>(pendingAwake);
            pendingAwake.Clear();
            foreach (Component c in list) Wake(c);
        }

        internal static void Added(Component c)
        {
            if (Loading || c.gameObject.asset) pendingAwake.Add(c);
            else Wake(c);
        }

        static int awakened;

        static void Wake(Component c)
        {
            if (c.destroyed || c.awoken || c.gameObject.asset || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            c.awakeOrder = ++awakened;
            Call(c, "Awake");
            if (!c.destroyed && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.asset || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (nowActive)
                {
                    if (Loading) { if (!pendingAwake.Contains(c)) pendingAwake.Add(c); continue; }
                    if (!c.awoken) Wake(c);
                    else if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
                }
                else if (c.awoken && c is Behaviour b && b.enabled)
                {
                    Call(c, "OnDisable");
                    if (c is MonoBehaviour m) StopCoroutines(m, r => true);
                }
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message on one component; true when it has that method.</summary>
        internal static bool Call(Component c, string name, object value = null, bool withValue = false)
        {
            if (!(c is MonoBehaviour)) return false;
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            if (withValue && ps.Length == 0)
            {
                MethodInfo one = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 1);
                if (one != null) { m = one; ps = m.GetParameters(); }
            }
            object[] args = new object[ps.Length];
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args[0] = value == null ? (pt.IsValueType ? Activator.CreateInstance(pt) : null)
                    : pt.IsInstanceOfType(value) ? value : Convert.ChangeType(value, pt);
            }
            try
            {
                object r = m.Invoke(c, args);
                if (r is IEnumerator e) StartCoroutine((MonoBehaviour)c, e, name);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
                if (ThrowExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            return true;
        }

        /// <summary>When true (the default), an exception inside a message is thrown on to the caller of Step.</summary>
        public static bool ThrowExceptions = true;

        internal static void Message(List<GameObject> targets, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in targets)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        received |= Call(c, name, value, value != null);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        /// <summary>Sends an application message (OnApplicationFocus, OnApplicationQuit) to every live
        /// script; true when one of them has it.</summary>
        public static bool SendToAll(string message, object value = null)
        {
            bool received = false;
            foreach (Behaviour b in Live()) received |= Call(b, message, value, value != null);
            return received;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.SetActive(false);
                List<GameObject> tree = Tree(go);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c.awoken) Call(c, "OnDestroy");
                        Forget(c);
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                }
                objects.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                if (c.awoken && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                if (c.awoken) Call(c, "OnDestroy");
                Forget(c);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            if (c is MonoBehaviour m) { CancelInvoke(m, null); StopCoroutines(m, r => true); }
        }

        /// <summary>Destroys every object that is not kept through a scene load (DontDestroyOnLoad).</summary>
        public static void Unload()
        {
            foreach (GameObject go in Objects())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
        }

        static readonly List<(float due, bool unscaled, Action action)> timers = new List<(float, bool, Action)>();
        /// <summary>Runs an action after the given seconds of scaled (or unscaled) time: the start's own timers.</summary>
        public static void After(float seconds, Action action, bool unscaled = false)
        {
            timers.Add(((unscaled ? Time.unscaledTime : Time.time) + seconds, unscaled, action));
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, method = method };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception ex)
            {
                co.done = true;
                coroutines.Remove(co);
                Debug.LogException(ex);
                // When ThrowExceptions is set, an exception from a coroutine step also goes on to
                // the caller of Step. Unity only logs it and ends that coroutine.
                if (ThrowExceptions) throw;
                return;
            }
            if (!more || co.done) { co.done = true; coroutines.Remove(co); return; }
            object y = co.routine.Current;
            co.waiting = y;
            if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            else if (y is IEnumerator inner) co.waiting = StartCoroutine(co.owner, inner, null);
        }

        static bool Ready(Coroutine co)
        {
            object y = co.waiting;
            if (y is WaitForSeconds) return Time.time >= co.resumeAt;
            if (y is Coroutine inner) return inner.done;
            // Any other yielded value counts as ready at the next coroutine pass after Update,
            // null included. So a WaitForEndOfFrame or WaitForFixedUpdate, if yielded, is not
            // waited on here. Unity resumes those after rendering or after the physics step.
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.started && Ready(co)) Advance(co);
        }

        static List<Behaviour> Live()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in Objects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b && b.enabled && c.awoken) list.Add(b);
            return list;
        }

        static void Each(string message)
        {
            foreach (Behaviour b in Live())
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.started) Call(b, message);
        }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
        public static void Step(float dt = 1f / 60f)
        {
            Time.unscaledDeltaTime = dt;
            Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            // Start follows the order of Awake, which the builders' order of creation sets.
            foreach (Behaviour b in Live().Where(b => !b.started).OrderBy(b => b.awakeOrder).ToList())
                if (!b.started && !b.destroyed && b.enabled) { b.started = true; Call(b, "Start"); }

            fixedTime += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // Catch-up steps have no cap here. For example, Step(1f) with fixedDeltaTime 0.02 and
            // timeScale 1 runs about 50 FixedUpdates and physics steps in one frame. Unity limits
            // a frame's catch-up by Time.maximumDeltaTime.
            while (fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedTime -= Time.fixedDeltaTime;
                // Only deltaTime is switched for the fixed step, and Time.time keeps the already
                // advanced frame time during FixedUpdate. In Unity, Time.time reads Time.fixedTime
                // inside FixedUpdate.
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameDelta;

            // Invokes that are due run before Update, so one asked for at no delay in Start has run
            // by the first Update, as Unity documents.
            foreach (Invocation i in invokes.ToList())
            {
                if (!invokes.Contains(i) || Time.time < i.at) continue;
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Call(i.owner, i.method) == false)
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            Each("Update");
            foreach (var t in timers.ToList())
                if ((t.unscaled ? Time.unscaledTime : Time.time) >= t.due) { timers.Remove(t); t.action(); }
            RunCoroutines();
            Each("LateUpdate");
            foreach (Coroutine co in coroutines) co.started = true;
            Input.EndFrame();

            foreach (KeyValuePair<Object, float> d in pendingDestroy.ToList())
                if (Time.time >= d.Value) { pendingDestroy.Remove(d); DestroyNow(d.Key); }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0f; t < seconds - 1e-5f; t += dt) Step(dt);
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<GameObject> tree = Tree(source);
            List<GameObject> copies = new List<GameObject>();
            foreach (GameObject g in tree)
            {
                GameObject n = (GameObject)Activator.CreateInstance(typeof(GameObject), true);
                n.name = g.name + (g == source ? "(Clone)" : "");
                n.tag = g.tag;
                n.layer = g.layer;
                n.active = g.active;
                n.components.Clear();
                map[g] = n;
                foreach (Component c in g.components)
                {
                    Component k = (Component)c.Shallow();
                    k.gameObject = n;
                    k.awoken = k.started = false;
                    k.destroyed = false;
                    n.components.Add(k);
                    map[c] = k;
                }
                copies.Add(n);
            }
            foreach (GameObject g in tree)
                foreach (Component c in g.components) Remap((Component)map[c], map);
            GameObject root = (GameObject)map[source];
            root.transform.parentT = null;
            foreach (GameObject g in copies)
            {
                Transform t = g.transform;
                t.children.Clear();
                if (g != root) ((Transform)t.parentT).children.Add(t);
            }
            if (parent != null) root.transform.SetParent(parent, false);
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            foreach (GameObject g in copies)
                foreach (Component c in g.components) Added(c);
            return (T)map[original];
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "<gameObject>k__BackingField") continue;
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    object mapped;
                    if (map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
                    else if (v is Array a && !(v is string))
                    {
                        Array n = (Array)a.Clone();
                        for (int i = 0; i < n.Length; i++)
                        {
                            object e = n.GetValue(i);
                            if (e != null && map.TryGetValue(e, out mapped)) n.SetValue(mapped, i);
                        }
                        f.SetValue(c, n);
                    }
                    else if (v is IList l && v.GetType().IsGenericType && f.FieldType.IsGenericType)
                    {
                        IList n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l) n.Add(e != null && map.TryGetValue(e, out mapped) ? mapped : e);
                        f.SetValue(c, n);
                    }
                }
        }

        /// <summary>Forgets every object, timer and coroutine and resets time (for a new start).</summary>
        public static void Reset()
        {
            // What the last run made is gone, so the game's static instances read as null.
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            objects.Clear(); timers.Clear(); pendingAwake.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear();
            Time.time = Time.unscaledTime = 0f; Time.timeScale = 1f; fixedTime = 0f; Loading = false;
            Input.EndFrame();
        }
    }
}
