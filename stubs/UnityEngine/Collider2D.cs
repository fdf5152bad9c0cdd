// Stand-in for the Unity engine (UnityEngine): 2D colliders as axis-aligned boxes.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        internal virtual Vector2 LocalSize => Vector2.zero;

        // World box: centre at the offset point, size scaled by |lossyScale| (rotation ignored), flat in z.
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 c = t.TransformPoint(offset), s = t.lossyScale;
                Vector2 size = LocalSize;
                return new Bounds(new Vector3(c.x, c.y, t.position.z), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0f));
            }
        }

        // The nearest Rigidbody2D on this object or its parents.
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                {
                    Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        public bool OverlapPoint(Vector2 point)
        {
            Bounds b = bounds;
            Vector3 lo = b.min, hi = b.max;
            return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 LocalSize => size;
    }
}
