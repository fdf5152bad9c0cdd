// Stand-in for the Unity engine's UI module (UnityEngine.Canvas): the root of a UI hierarchy.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        static Material s_DefaultMaterial;

        // The shared material of every Graphic that has none of its own (created once).
        public static Material GetDefaultCanvasMaterial() =>
            s_DefaultMaterial ??= new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
    }
}
