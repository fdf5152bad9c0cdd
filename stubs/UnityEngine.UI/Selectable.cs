// Stand-in for the Unity UI package (UnityEngine.UI): base of the controls the UI navigation moves between.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        // Every enabled Selectable on an active object, in the order they were enabled.
        static readonly List<Selectable> s_Selectables = new List<Selectable>();

        public Navigation navigation { get; set; }
        public bool interactable { get; set; } = true;

        void OnEnable() { s_Selectables.Add(this); }
        void OnDisable() { s_Selectables.Remove(this); }

        public void Select() { EventSystem.current?.SetSelectedGameObject(gameObject); }

        public Selectable FindSelectableOnUp() => FindOn(navigation.selectOnUp, Vector3.up);
        public Selectable FindSelectableOnDown() => FindOn(navigation.selectOnDown, Vector3.down);
        public Selectable FindSelectableOnLeft() => FindOn(null, Vector3.left); // no explicit left/right neighbours here
        public Selectable FindSelectableOnRight() => FindOn(null, Vector3.right);

        Selectable FindOn(Selectable explicitTarget, Vector3 dir) =>
            navigation.mode == Navigation.Mode.Explicit ? explicitTarget : FindSelectable(dir);

        // Unity's automatic rule: among the other live Selectables lying in direction dir,
        // the best score dot(offset, dir) / offset.sqrMagnitude wins.
        Selectable FindSelectable(Vector3 dir)
        {
            Vector3 pos = transform.position;
            float maxScore = float.NegativeInfinity;
            Selectable best = null;
            foreach (Selectable sel in s_Selectables)
            {
                if (sel == this || !sel.isActiveAndEnabled) continue;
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
