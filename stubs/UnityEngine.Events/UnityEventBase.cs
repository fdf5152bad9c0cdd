// Stand-in for the Unity engine (UnityEngine.Events): runtime listener list shared by the UnityEvents.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners are not serialized in Unity, so a cloned object starts without them.
        [NonSerialized] private List<Delegate> m_Calls;
        private List<Delegate> Calls => m_Calls ??= new List<Delegate>();

        protected void AddCall(Delegate call) { if (call != null) Calls.Add(call); }

        // Removes every registration of the same target and method, as Unity does.
        protected void RemoveCall(Delegate call) { Calls.RemoveAll(d => d.Equals(call)); }

        public void RemoveAllListeners() { Calls.Clear(); }

        // Runs a snapshot of the listeners: those added or removed meanwhile take effect next time.
        // Listeners of destroyed objects are skipped; an exception is logged and the next one runs.
        protected void InvokeCalls(Action<Delegate> run)
        {
            if (m_Calls == null || m_Calls.Count == 0) return;
            foreach (Delegate call in m_Calls.ToArray())
            {
                if (call.Target is Object o && !o) continue;
                try { run(call); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
