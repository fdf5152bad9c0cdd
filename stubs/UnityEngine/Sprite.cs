// Stand-in for the Unity engine (UnityEngine): sprites cut from a texture (size in units from pixels per unit).
namespace UnityEngine
{
    public class Sprite : Object
    {
        Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; } // in pixels, from the rect's bottom-left, as in Unity
        public float pixelsPerUnit { get; private set; }
        public Bounds bounds { get; private set; }

        // pivot is normalised (0..1) here; bounds are centred so the pivot sits at the origin.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            var s = new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, pivot = Vector2.Scale(pivot, rect.size) };
            Vector2 size = rect.size / pixelsPerUnit, center = (rect.size * 0.5f - s.pivot) / pixelsPerUnit;
            s.bounds = new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0.2f));
            return s;
        }
    }
}
