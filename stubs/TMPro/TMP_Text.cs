// Stand-in for TextMeshPro (TMPro): base of the text components.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
