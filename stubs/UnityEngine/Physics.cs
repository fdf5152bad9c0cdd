// Stand-in for the Unity engine (UnityEngine): 3D physics queries (the game has no 3D colliders, so they find nothing).
using System;

namespace UnityEngine
{
    public class Collider : Component { }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) => Array.Empty<Collider>();
    }
}
