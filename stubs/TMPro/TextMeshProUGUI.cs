// Stand-in for TextMeshPro (TMPro): text drawn on a Canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text { }
}
