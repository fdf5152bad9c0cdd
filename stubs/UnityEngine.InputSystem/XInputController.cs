// Stand-in for the Unity Input System (UnityEngine.InputSystem.XInput): an Xbox-style gamepad.
namespace UnityEngine.InputSystem.XInput
{
    public class XInputController : Gamepad { }
}
