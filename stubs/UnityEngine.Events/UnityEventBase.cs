// Stand-in for the Unity engine (UnityEngine.Events): runtime listener list shared by the UnityEvents.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners are not serialized in Unity, so a cloned object starts without them.
        [NonSerialized] List<Delegate> m_Calls;

        protected void AddCall(Delegate call) { (m_Calls ??= new List<Delegate>()).Add(call); }
        protected void RemoveCall(Delegate call) { m_Calls?.Remove(call); }

        // Runs a snapshot of the listeners: those added meanwhile run next time.
        // Listeners of destroyed objects are skipped; an exception is logged and the next one runs.
        protected void InvokeCalls(Action<Delegate> run)
        {
            if (m_Calls == null) return;
            foreach (Delegate call in m_Calls.ToArray())
            {
                if (call.Target is Object o && !o) continue;
                try { run(call); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
