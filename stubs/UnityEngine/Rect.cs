// Stand-in for the Unity engine (UnityEngine): the 2D rectangle value type (only its size is read here).
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { size = new Vector2(width, height); }

        public Vector2 size { get; }
    }
}
