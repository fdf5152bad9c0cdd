// Stand-in for the Unity Input System (UnityEngine.InputSystem): the mouse, always present.
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Mouse : InputDevice
    {
        public static Mouse current { get; } = new Mouse();

        private Mouse() : base("Mouse")
        {
            position = new Vector2Control("position", this, p => InputHost.Vector(InputHost.MousePosition, p));
            leftButton = new ButtonControl("leftButton", this, ButtonControl.Held("mouse:left"));
            rightButton = new ButtonControl("rightButton", this, ButtonControl.Held("mouse:right"));
            middleButton = new ButtonControl("middleButton", this, ButtonControl.Held("mouse:middle"));
        }

        // Screen position in pixels.
        public Vector2Control position { get; }
        public ButtonControl leftButton { get; }
        public ButtonControl rightButton { get; }
        public ButtonControl middleButton { get; }
    }
}
