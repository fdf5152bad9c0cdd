// Stand-in for the Unity UI package (UnityEngine.UI): base of the controls the UI navigation moves between.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        // Every enabled Selectable on an active object, in the order they were enabled.
        private static readonly List<Selectable> s_Selectables = new List<Selectable>();
        public static Selectable[] allSelectablesArray => s_Selectables.ToArray();
        public static int allSelectableCount => s_Selectables.Count;

        private Navigation m_Navigation = Navigation.defaultNavigation;
        private bool m_Interactable = true;
        public Graphic targetGraphic;

        public Navigation navigation { get => m_Navigation; set => m_Navigation = value; }
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }

        // Turning it off while selected clears the selection, as in Unity.
        public bool interactable
        {
            get => m_Interactable;
            set
            {
                m_Interactable = value;
                EventSystem es = EventSystem.current;
                if (!value && es != null && es.currentSelectedGameObject == gameObject) es.SetSelectedGameObject(null);
            }
        }

        public virtual bool IsInteractable() => m_Interactable;
        public virtual bool IsActive() => isActiveAndEnabled;

        protected virtual void OnEnable() { if (!s_Selectables.Contains(this)) s_Selectables.Add(this); }
        protected virtual void OnDisable() { s_Selectables.Remove(this); }

        public virtual void Select()
        {
            EventSystem es = EventSystem.current;
            if (es == null || es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }

        public virtual Selectable FindSelectableOnUp() => FindOn(Navigation.Mode.Vertical, m_Navigation.selectOnUp, Vector3.up);
        public virtual Selectable FindSelectableOnDown() => FindOn(Navigation.Mode.Vertical, m_Navigation.selectOnDown, Vector3.down);
        public virtual Selectable FindSelectableOnLeft() => FindOn(Navigation.Mode.Horizontal, m_Navigation.selectOnLeft, Vector3.left);
        public virtual Selectable FindSelectableOnRight() => FindOn(Navigation.Mode.Horizontal, m_Navigation.selectOnRight, Vector3.right);

        private Selectable FindOn(Navigation.Mode axis, Selectable explicitTarget, Vector3 dir)
        {
            if (m_Navigation.mode == Navigation.Mode.Explicit) return explicitTarget;
            return (m_Navigation.mode & axis) != 0 ? FindSelectable(dir) : null;
        }

        // Unity's automatic rule: among the other live, interactable, navigable Selectables lying in
        // direction dir, the best score dot(offset, dir) / offset.sqrMagnitude wins.
        public Selectable FindSelectable(Vector3 dir)
        {
            Vector3 pos = transform.position;
            float maxScore = float.NegativeInfinity;
            Selectable best = null;
            foreach (Selectable sel in s_Selectables)
            {
                if (sel == this || sel == null || !sel.isActiveAndEnabled) continue;
                if (!sel.IsInteractable() || sel.m_Navigation.mode == Navigation.Mode.None) continue;
                Vector3 offset = sel.transform.position - pos;
                float dot = Vector3.Dot(dir, offset);
                if (dot <= 0f) continue;
                float score = dot / offset.sqrMagnitude;
                if (score > maxScore) { maxScore = score; best = sel; }
            }
            return best;
        }

        // Host reset: forgets every registered Selectable.
        internal static void ResetAll() { s_Selectables.Clear(); }
    }
}
