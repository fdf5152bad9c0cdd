// Stand-in for the Unity engine (UnityEngine): sprites cut from a texture (size in units from pixels per unit).
namespace UnityEngine
{
    public class Sprite : Object
    {
        Sprite() { }

        public Bounds bounds { get; private set; }

        // pivot is normalised (0..1) here; bounds are centred so the pivot sits at the origin.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Vector2 size = rect.size / pixelsPerUnit, center = (rect.size * 0.5f - Vector2.Scale(pivot, rect.size)) / pixelsPerUnit;
            return new Sprite { bounds = new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0.2f)) };
        }
    }
}
