// Stand-in for TextMeshPro (TMPro): an editable text field.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
