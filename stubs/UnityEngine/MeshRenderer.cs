// Stand-in for the Unity engine (UnityEngine): mesh and trail renderers (a unit box; trail colours).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
        protected override Bounds LocalBounds() => new Bounds(Vector3.zero, Vector3.one);
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
    }
}
