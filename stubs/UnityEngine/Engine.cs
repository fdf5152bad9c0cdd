// Stand-in for the Unity engine (UnityEngine): the player loop (lifecycle messages, frame order, destruction).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> all = new List<GameObject>(); // creation order
        internal static readonly List<(GameObject go, double due)> pendingDestroys = new List<(GameObject, double)>();
        static double fixedAccumulator;

        /// <summary>
        /// These fourteen are the only messages ever sent. Unity also sends others, such as
        /// OnApplicationQuit, OnGUI, OnMouseDown and OnBecameVisible, which never run here.
        /// </summary>
        internal enum Msg
        {
            Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
            OnCollisionEnter2D, OnCollisionStay2D, OnCollisionExit2D, OnTriggerEnter2D, OnTriggerStay2D, OnTriggerExit2D
        }

        // The message methods of a type, by Msg (collision messages take their argument).
        static readonly Dictionary<Type, MethodInfo[]> messageCache = new Dictionary<Type, MethodInfo[]>();

        internal static MethodInfo[] MessagesOf(Type type)
        {
            if (messageCache.TryGetValue(type, out MethodInfo[] ms)) return ms;
            ms = new MethodInfo[14];
            for (int i = 0; i < ms.Length; i++)
            {
                var msg = (Msg)i;
                // An OnCollision...2D method declared without its Collision2D parameter is never
                // found here, whereas Unity also calls the form without a parameter.
                Type arg = msg >= Msg.OnTriggerEnter2D ? typeof(Collider2D) : msg >= Msg.OnCollisionEnter2D ? typeof(Collision2D) : null;
                ms[i] = FindMethod(type, msg.ToString(), arg == null ? 0 : 1, arg);
            }
            return messageCache[type] = ms;
        }

        // The most derived instance method of that name and arity, public or not.
        internal static MethodInfo FindMethod(Type type, string name, int arity, Type arg = null)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type k = type; k != null && k != typeof(Object); k = k.BaseType)
                foreach (MethodInfo m in k.GetMethods(flags))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == arity && (arg == null || ps[0].ParameterType.IsAssignableFrom(arg))) return m;
                }
            return null;
        }

        // Calls a message; exceptions are logged.
        internal static void Call(Behaviour b, Msg msg, object arg = null)
        {
            MethodInfo m = b.Messages[(int)msg];
            if (m == null) return;
            // A message declared to return IEnumerator, such as a coroutine Start, only creates
            // its iterator here and its body never runs. Unity starts such a message as a
            // coroutine.
            try { m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Live: in a loaded scene whose builder has finished, or kept. Prefabs never are.
        internal static bool Live(GameObject go)
        {
            SceneRec r = go.RootRec;
            return r != null && r.live;
        }
        internal static bool Desired(GameObject go) => !ReferenceEquals(go, null) && !go.destroyed && go.activeInHierarchy && Live(go);

        // Brings a behaviour to the state its object asks for: Awake once, then OnEnable if enabled.
        internal static void SyncBehaviour(Behaviour b)
        {
            GameObject go = b.gameObject;
            if (b.destroyed || !Desired(go)) return;
            if (!b.awoken) { b.awoken = true; Call(b, Msg.Awake); }
            if (b.enabledFlag && !b.enabledCalled && !b.destroyed && Desired(go)) { b.enabledCalled = true; Call(b, Msg.OnEnable); }
        }

        internal static void SyncObject(GameObject go)
        {
            if (go.destroyed) return;
            if (Desired(go))
            {
                foreach (Component c in go.comps.ToArray())
                    if (c is Behaviour b) SyncBehaviour(b);
                if (Desired(go)) return;
            }
            // Inactive (or out of the loaded scenes): OnDisable, and its coroutines stop.
            foreach (Component c in go.comps.ToArray())
            {
                if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; Call(b, Msg.OnDisable); }
                if (c is MonoBehaviour mb) Scheduler.Stop(mb, _ => true);
            }
        }

        internal static void SyncTree(GameObject go)
        {
            SyncObject(go);
            foreach (Transform child in go.transform.children.ToArray()) SyncTree(child.gameObject);
        }

        // The game destroys whole objects only: OnDisable, then OnDestroy, down the tree.
        internal static void DestroyNow(GameObject go)
        {
            if (!Object.Alive(go)) return;
            var tree = new List<GameObject>();
            CollectTree(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.comps.ToArray())
                    if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; Call(b, Msg.OnDisable); }
            foreach (GameObject g in tree)
                foreach (Component c in g.comps.ToArray())
                    if (c is Behaviour b && b.awoken && !b.destroyed) Call(b, Msg.OnDestroy);
            Transform t = go.transform;
            if (t.parentT != null) { t.parentT.children.Remove(t); t.parentT = null; }
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.comps)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) Scheduler.Stop(mb, _ => true);
                }
            }
        }

        static void CollectTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children) CollectTree(child.gameObject, tree);
        }

        // Destroys whose time has come, including those asked for while applying them.
        internal static void ApplyDueDestroys()
        {
            while (true)
            {
                var due = new List<GameObject>();
                pendingDestroys.RemoveAll(p =>
                {
                    if (!Object.Alive(p.go)) return true;
                    if (p.due > Time.frameTime) return false;
                    due.Add(p.go);
                    return true;
                });
                if (due.Count == 0) return;
                foreach (GameObject go in due) DestroyNow(go);
            }
        }

        // Destroys, then pending scene loads one after the other (each followed by its destroys).
        internal static void Settle()
        {
            do ApplyDueDestroys();
            while (SceneManager.LoadNext());
        }

        static List<Behaviour> Behaviours()
        {
            var list = new List<Behaviour>();
            for (int i = 0, n = all.Count; i < n; i++)
            {
                GameObject go = all[i];
                if (!Desired(go)) continue;
                foreach (Component c in go.comps) if (c is Behaviour b) list.Add(b);
            }
            return list;
        }

        static bool Running(Behaviour b) => !b.destroyed && b.started && b.enabledFlag && b.enabledCalled && Desired(b.gameObject);

        static void StartPass()
        {
            foreach (Behaviour b in Behaviours())
            {
                if (b.started || !b.awoken || !b.enabledFlag || !b.enabledCalled || b.destroyed || !Desired(b.gameObject)) continue;
                b.started = true;
                Call(b, Msg.Start);
            }
        }

        static void Pass(Msg msg)
        {
            foreach (Behaviour b in Behaviours())
                if (b.Messages[(int)msg] != null && Running(b)) Call(b, msg);
        }

        internal static void Frame()
        {
            Time.Advance();
            StartPass();
            if (Time.scale > 0f)
            {
                fixedAccumulator = Math.Min(fixedAccumulator + Time.dt, 1.0 / 3.0);
                while (fixedAccumulator >= Time.fdt - 1e-7)
                {
                    fixedAccumulator -= Time.fdt;
                    Time.inFixed = true;
                    try
                    {
                        Pass(Msg.FixedUpdate);
                        Physics2D.Step(Time.fdt);
                    }
                    finally { Time.inFixed = false; }
                    Time.fixedT += Time.fdt;
                }
            }
            StartPass();
            Pass(Msg.Update);
            Scheduler.RunInvokes();
            Scheduler.ResumeFrame();
            Pass(Msg.LateUpdate);
            Scheduler.ResumeEndOfFrame();
            SceneManager.TickAsync();
            Settle();
            all.RemoveAll(go => go.destroyed);
            Scheduler.Compact();
        }

        internal static void Reset()
        {
            foreach (GameObject go in all)
            {
                go.destroyed = true;
                foreach (Component c in go.comps) c.destroyed = true;
            }
            all.Clear();
            pendingDestroys.Clear();
            fixedAccumulator = 0;
            Scheduler.Reset();
            Physics2D.Reset();
            Camera.cameras.Clear();
            Resources.assets.Clear();
            SceneManager.Reset();
            Time.Reset();
        }
    }
}
