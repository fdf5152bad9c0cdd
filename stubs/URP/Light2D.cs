// Stand-in for the URP 2D lights package (UnityEngine.Experimental.Rendering.Universal): a light that holds its values.
namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float pointLightOuterRadius { get; set; } = 1f;
    }
}
