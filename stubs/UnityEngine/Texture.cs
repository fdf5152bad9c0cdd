// Stand-in for the Unity engine (UnityEngine): textures (no pixels are drawn, so nothing is kept).
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }
}
