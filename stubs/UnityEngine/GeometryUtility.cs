// Stand-in for the Unity engine (UnityEngine): camera frustum planes and box-in-frustum tests.
namespace UnityEngine
{
    public static class GeometryUtility
    {
        // Left, right, bottom, top, near, far; normals point into the frustum.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Quaternion r = t.rotation;
            Vector3 p = t.position, f = r * Vector3.forward;
            float tv = (float)System.Math.Tan(camera.fieldOfView * 0.5 * System.Math.PI / 180.0), th = tv * camera.aspect;
            return new[]
            {
                new Plane(r * new Vector3(1f, 0f, th), p),
                new Plane(r * new Vector3(-1f, 0f, th), p),
                new Plane(r * new Vector3(0f, 1f, tv), p),
                new Plane(r * new Vector3(0f, -1f, tv), p),
                new Plane(f, p + f * camera.nearClipPlane),
                new Plane(-f, p + f * camera.farClipPlane),
            };
        }

        // True when the box touches the inside of every plane (its most inward corner is not behind any plane).
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 c = bounds.center, e = bounds.extents;
            foreach (Plane pl in planes)
            {
                Vector3 n = pl.normal;
                var corner = new Vector3(c.x + (n.x >= 0 ? e.x : -e.x), c.y + (n.y >= 0 ? e.y : -e.y), c.z + (n.z >= 0 ? e.z : -e.z));
                if (pl.GetDistanceToPoint(corner) < 0f) return false;
            }
            return true;
        }
    }
}
