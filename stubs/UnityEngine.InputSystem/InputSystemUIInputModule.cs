// Stand-in for the Unity Input System (UnityEngine.InputSystem.UI): the UI input module (no behaviour here).
namespace UnityEngine.InputSystem.UI
{
    public class InputSystemUIInputModule : MonoBehaviour { }
}
