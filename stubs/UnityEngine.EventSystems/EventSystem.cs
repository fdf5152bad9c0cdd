// Stand-in for the Unity UI package (UnityEngine.EventSystems): the selection holder.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // As in Unity: every enabled EventSystem is listed, the first one is current.
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

        public static EventSystem current
        {
            get => s_EventSystems.Count > 0 ? s_EventSystems[0] : null;
            set
            {
                if (value == null || !s_EventSystems.Remove(value)) return;
                s_EventSystems.Insert(0, value);
            }
        }

        public GameObject firstSelectedGameObject;
        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;

        public GameObject currentSelectedGameObject => m_CurrentSelected;
        public bool alreadySelecting => m_SelectionGuard;

        protected void OnEnable() { if (!s_EventSystems.Contains(this)) s_EventSystems.Add(this); }
        protected void OnDisable() { s_EventSystems.Remove(this); }

        protected void Start()
        {
            if (m_CurrentSelected == null && firstSelectedGameObject != null) SetSelectedGameObject(firstSelectedGameObject);
        }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        // Sends OnDeselect to the old object's handlers, then OnSelect to the new one's (null clears).
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            try
            {
                if (selected == m_CurrentSelected) return;
                Send<IDeselectHandler>(m_CurrentSelected, h => h.OnDeselect(pointer));
                m_CurrentSelected = selected;
                Send<ISelectHandler>(m_CurrentSelected, h => h.OnSelect(pointer));
            }
            finally { m_SelectionGuard = false; }
        }

        // Like Unity's ExecuteEvents: only active and enabled behaviours get the event; errors are logged.
        private static void Send<T>(GameObject target, Action<T> call)
        {
            if (target == null) return;
            foreach (T handler in target.GetComponents<T>())
            {
                if (handler is Behaviour b && !b.isActiveAndEnabled) continue;
                try { call(handler); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // Host reset: forgets every EventSystem.
        internal static void ResetAll() { s_EventSystems.Clear(); }
    }
}
