// Stand-in for the Unity UI package (UnityEngine.UI): base of the drawn UI elements.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        private Color m_Color = Color.white;
        private Material m_Material;
        private bool m_RaycastTarget = true;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public virtual Material defaultMaterial => Canvas.GetDefaultCanvasMaterial();
        // Unity returns the default UI material when none is set.
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set => m_Material = value; }
    }
}
