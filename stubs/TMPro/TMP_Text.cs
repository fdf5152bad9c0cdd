// Stand-in for TextMeshPro (TMPro): base of the text components.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        protected string m_text = "";
        public virtual string text { get => m_text; set => m_text = value; }
        public float fontSize = 36f;
        public void SetText(string sourceText) { text = sourceText; }
    }
}
