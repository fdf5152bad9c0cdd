// Stand-in for the Unity UI package (UnityEngine.EventSystems): the selection holder.
using System;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // The game has one EventSystem: it is current while enabled.
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }

        // Sends OnDeselect to the old object's handlers, then OnSelect to the new one's (null clears).
        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == currentSelectedGameObject) return;
            var data = new BaseEventData(this);
            Send<IDeselectHandler>(currentSelectedGameObject, h => h.OnDeselect(data));
            currentSelectedGameObject = selected;
            Send<ISelectHandler>(selected, h => h.OnSelect(data));
        }

        // Like Unity's ExecuteEvents: only active and enabled behaviours get the event; errors are logged.
        static void Send<T>(GameObject target, Action<T> call)
        {
            if (target == null) return;
            foreach (T handler in target.GetComponents<T>())
            {
                if (handler is Behaviour b && !b.isActiveAndEnabled) continue;
                try { call(handler); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // Host reset: forgets the EventSystem.
        internal static void ResetAll() { current = null; }
    }
}
