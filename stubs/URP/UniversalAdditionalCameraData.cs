// Stand-in for the URP package (UnityEngine.Rendering.Universal): a placeholder so the namespace the game imports exists.
namespace UnityEngine.Rendering.Universal
{
    // The game's Light2D is the one in UnityEngine.Experimental.Rendering.Universal; nothing else is used here.
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public bool renderPostProcessing { get; set; }
    }
}
