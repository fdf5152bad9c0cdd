// Stand-in for the Unity engine (UnityEngine): editor gizmos, which draw nothing outside the editor.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
