// Stand-in for the Unity engine (UnityEngine): coroutines, yield instructions and InvokeRepeating timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal Scheduler.Wait wait;
        internal AsyncOperation waitOn;
        internal double until;
        internal int mark; // frame (or end-of-frame pass) of the last yield
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame { }

    // Scene loads and web requests; a coroutine yielding one resumes once isDone.
    public class AsyncOperation
    {
        volatile bool done;
        volatile float prog;
        public bool isDone { get => done; protected internal set => done = value; }
        public float progress { get => prog; protected internal set => prog = value; }
        // A web request's answer is awaited here (a few seconds at most), so a run takes the same frames every time.
        internal virtual bool Ready() => isDone;
    }

    internal static class Scheduler
    {
        internal enum Wait { Frame, Scaled, Realtime, EndOfFrame, Async }

        sealed class Timer { public MonoBehaviour owner; public MethodInfo method; public double due; public float rate; }

        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static int eofPass;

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
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (c.done) return;
            if (!more) { c.done = true; c.owner.routines.Remove(c); return; }
            c.mark = Time.frames;
            switch (c.routine.Current)
            {
                case WaitForSeconds w: c.wait = Wait.Scaled; c.until = Time.frameTime + w.seconds; break;
                case WaitForSecondsRealtime r: c.wait = Wait.Realtime; c.until = Time.unscaledT + r.seconds; break;
                case WaitForEndOfFrame _: c.wait = Wait.EndOfFrame; c.mark = eofPass; break;
                case AsyncOperation a: c.wait = Wait.Async; c.waitOn = a; break;
                default: c.wait = Wait.Frame; break;
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            if (owner.routines == null) return;
            foreach (Coroutine c in owner.routines.ToArray())
                if (which(c)) { c.done = true; owner.routines.Remove(c); }
        }

        // After Update: coroutines waiting on a frame, on time or on an AsyncOperation.
        internal static void ResumeFrame()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done || Time.frames <= c.mark) continue;
                bool go = c.wait switch
                {
                    Wait.Frame => true,
                    Wait.Scaled => Time.frameTime >= c.until,
                    Wait.Realtime => Time.unscaledT >= c.until,
                    Wait.Async => c.waitOn.Ready(),
                    _ => false
                };
                if (go) Step(c);
            }
        }

        // At the end of the frame; yields made during this pass wait for the next one.
        internal static void ResumeEndOfFrame()
        {
            int now = ++eofPass;
            foreach (Coroutine c in running.ToArray())
                if (!c.done && c.wait == Wait.EndOfFrame && c.mark < now) Step(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate) =>
            timers.Add(new Timer { owner = owner, method = Engine.FindMethod(owner.GetType(), name, 0), due = Time.frameTime + delay, rate = rate });

        // Timers on scaled time, at most once a frame each; they wait while their object is inactive
        // and end with it.
        internal static void RunInvokes()
        {
            timers.RemoveAll(t => t.owner.destroyed);
            foreach (Timer t in timers.ToArray())
            {
                if (Time.frameTime < t.due || !Engine.Desired(t.owner.gameObject)) continue;
                t.due += t.rate;
                try { t.method.Invoke(t.owner, BindingFlags.DoNotWrapExceptions, null, null, null); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void Compact() => running.RemoveAll(c => c.done);

        internal static void Reset()
        {
            running.Clear();
            timers.Clear();
            eofPass = 0;
        }
    }
}
