// Stand-in for the Unity engine (UnityEngine): what a 2D collision message tells about the other side.
namespace UnityEngine
{
    public class Collision2D
    {
        readonly Rigidbody2D rigidbody;

        internal Collision2D(Collider2D other) { collider = other; rigidbody = other.attachedRigidbody; }

        public Collider2D collider { get; }
        // As in Unity: the other body's object when it has a body, else the other collider's object.
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
    }
}
