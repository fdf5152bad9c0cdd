// Stand-in for the Unity UI package (UnityEngine.UI): base of the drawn UI elements.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        Material m_Material;

        public Color color { get; set; } = Color.white;
        // Unity returns the default UI material when none is set.
        public Material material { get => m_Material != null ? m_Material : Canvas.GetDefaultCanvasMaterial(); set => m_Material = value; }
    }
}
