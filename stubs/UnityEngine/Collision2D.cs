// Stand-in for the Unity engine (UnityEngine): what a 2D collision message tells about the other side.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(Collider2D other, Collider2D mine)
        {
            collider = other;
            otherCollider = mine;
            rigidbody = other.attachedRigidbody;
            otherRigidbody = mine.attachedRigidbody;
            relativeVelocity = (rigidbody != null ? rigidbody.velocity : Vector2.zero) - (otherRigidbody != null ? otherRigidbody.velocity : Vector2.zero);
        }

        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public Rigidbody2D rigidbody { get; }
        public Rigidbody2D otherRigidbody { get; }
        public Vector2 relativeVelocity { get; }
        public bool enabled => true;
        // As in Unity: the other body's object when it has a body, else the other collider's object.
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
    }
}
