// Stand-in for the Unity UI package (UnityEngine.UI): a sprite drawn on a Canvas.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }
}
