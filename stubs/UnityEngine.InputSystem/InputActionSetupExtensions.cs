// Stand-in for the Unity Input System (UnityEngine.InputSystem): building actions, maps and bindings in code.
namespace UnityEngine.InputSystem
{
    public static class InputActionSetupExtensions
    {
        public static InputAction AddAction(this InputActionMap map, string name, InputActionType type)
        {
            var action = new InputAction();
            map.actions.Add(action);
            return action;
        }

        // A control path such as "<Keyboard>/space" or "<Gamepad>/dpad/up".
        public static void AddBinding(this InputAction action, string path)
        {
            string control = path.Substring(path.IndexOf('/') + 1);
            action.bindings.Add(path.StartsWith("<Gamepad>") ? "pad:" + control : control);
        }
    }
}
