// Stand-in for the URP package (UnityEngine.Rendering.Universal): a placeholder so the namespace the game imports exists.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour { }
}
