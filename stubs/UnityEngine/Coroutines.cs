// Stand-in for the Unity engine (UnityEngine): coroutines, yield instructions and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal Scheduler.Wait wait;
        internal object waitOn;
        internal double until;
        internal int mark; // frame (or pass number) of the last yield
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Scene loads and web requests; a coroutine yielding one resumes once isDone.
    public class AsyncOperation : YieldInstruction
    {
        volatile bool done;
        volatile float prog;
        public bool isDone { get => done; protected internal set => done = value; }
        public float progress { get => prog; protected internal set => prog = value; }
        public bool allowSceneActivation { get; set; } = true;
        // A web request's answer is awaited here (a few seconds at most), so a run takes the same frames every time.
        internal virtual bool Ready() => isDone;
    }

    internal static class Scheduler
    {
        internal enum Wait { Frame, Scaled, Realtime, EndOfFrame, Fixed, Async, Child }

        sealed class Timer { public MonoBehaviour owner; public string name; public MethodInfo method; public double due; public float rate; public bool off; }

        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static int eofPass, fixedPass;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            running.Add(c);
            (owner.routines ??= new List<Coroutine>()).Add(c);
            Step(c);
            return c;
        }

        // Runs the routine to its next yield and records what it waits for.
        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e, c.owner); more = false; }
            if (c.done) return;
            if (!more) { Finish(c); return; }
            object y = c.routine.Current;
            c.waitOn = null;
            c.mark = Time.frames;
            switch (y)
            {
                case WaitForSeconds w: c.wait = Wait.Scaled; c.until = Time.frameTime + w.seconds; break;
                case WaitForSecondsRealtime r: c.wait = Wait.Realtime; c.until = Time.realT + r.waitTime; break;
                case WaitForEndOfFrame _: c.wait = Wait.EndOfFrame; c.mark = eofPass; break;
                case WaitForFixedUpdate _: c.wait = Wait.Fixed; c.mark = fixedPass; break;
                case AsyncOperation a: c.wait = Wait.Async; c.waitOn = a; break;
                case Coroutine k: c.wait = Wait.Child; c.waitOn = k; break;
                case IEnumerator e: c.wait = Wait.Child; c.waitOn = Start(c.owner, e, null); break;
                default: c.wait = Wait.Frame; break;
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.routines?.Remove(c);
            foreach (Coroutine p in running.ToArray())
                if (!p.done && p.wait == Wait.Child && p.waitOn == c) Step(p);
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            if (owner.routines == null) return;
            foreach (Coroutine c in owner.routines.ToArray())
                if (which(c)) { c.done = true; owner.routines.Remove(c); }
        }

        // After Update: coroutines waiting on a frame, on time, on an AsyncOperation or on a child.
        internal static void ResumeFrame()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                bool later = Time.frames > c.mark;
                bool go = c.wait switch
                {
                    Wait.Frame => later,
                    Wait.Scaled => later && Time.frameTime >= c.until,
                    Wait.Realtime => later && Time.realT >= c.until,
                    Wait.Async => later && ((AsyncOperation)c.waitOn).Ready(),
                    Wait.Child => ((Coroutine)c.waitOn).done,
                    _ => false
                };
                if (go) Step(c);
            }
        }

        internal static void ResumeEndOfFrame() => ResumePass(Wait.EndOfFrame, ref eofPass);
        internal static void ResumeFixed() => ResumePass(Wait.Fixed, ref fixedPass);
        static void ResumePass(Wait kind, ref int pass)
        {
            int now = ++pass; // yields made during this pass wait for the next one
            foreach (Coroutine c in running.ToArray())
                if (!c.done && c.wait == kind && c.mark < now) Step(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            MethodInfo m = Engine.FindMethod(owner.GetType(), name, 0);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called."); return; }
            timers.Add(new Timer { owner = owner, name = name, method = m, due = Time.frameTime + delay, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (Timer t in timers) if (t.owner == (object)owner && (name == null || t.name == name)) t.off = true;
        }
        internal static bool IsInvoking(MonoBehaviour owner, string name) =>
            timers.Exists(t => !t.off && t.owner == (object)owner && (name == null || t.name == name));

        // Invoke timers on scaled time, at most once a frame each; they wait while their object is inactive.
        internal static void RunInvokes()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.off) continue;
                if (t.owner.destroyed) { t.off = true; continue; }
                if (Time.frameTime < t.due || !Engine.Desired(t.owner.gameObject)) continue;
                if (t.rate > 0f) t.due += t.rate; else t.off = true;
                try { t.method.Invoke(t.owner, BindingFlags.DoNotWrapExceptions, null, null, null); }
                catch (Exception e) { Debug.LogException(e, t.owner); }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            Stop(owner, c => true);
            CancelInvoke(owner, null);
        }

        internal static void Compact()
        {
            running.RemoveAll(c => c.done);
            timers.RemoveAll(t => t.off);
        }

        internal static void Reset()
        {
            running.Clear();
            timers.Clear();
            eofPass = fixedPass = 0;
        }
    }
}
