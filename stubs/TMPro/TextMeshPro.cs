// Stand-in for TextMeshPro (TMPro): text drawn in the world.
namespace TMPro
{
    public class TextMeshPro : TMP_Text { }
}
