// Stand-in for the Unity Input System (UnityEngine.InputSystem): the mouse, always present.
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Mouse
    {
        public static Mouse current { get; } = new Mouse();

        // Screen position in pixels.
        public Vector2Control position { get; } = new Vector2Control(() => InputHost.MousePosition);
        public ButtonControl leftButton { get; } = new ButtonControl("mouse:left");
        public ButtonControl rightButton { get; } = new ButtonControl("mouse:right");
    }
}
