// Stand-in for the Unity UI package (UnityEngine.UI): a plain UI label (e.g. a Dropdown's caption).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize = 14;
    }
}
