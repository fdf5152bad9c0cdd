// Stand-in for the Unity engine (UnityEngine): the plane value type (normal . p + distance = 0).
namespace UnityEngine
{
    public struct Plane
    {
        readonly float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

        public Vector3 normal { get; }

        public float GetDistanceToPoint(Vector3 p) => Vector3.Dot(normal, p) + distance;
    }
}
