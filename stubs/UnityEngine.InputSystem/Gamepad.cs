// Stand-in for the Unity Input System (UnityEngine.InputSystem): a gamepad, present once the host uses one.
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Gamepad
    {
        // Null until the host holds a "pad:" control or moves a stick (see InputHost).
        public static Gamepad current { get; internal set; }

        public ButtonControl buttonEast { get; } = new ButtonControl("pad:buttonEast");
        public ButtonControl buttonWest { get; } = new ButtonControl("pad:buttonWest");
        public ButtonControl startButton { get; } = new ButtonControl("pad:start");
        public ButtonControl selectButton { get; } = new ButtonControl("pad:select");
        public ButtonControl leftShoulder { get; } = new ButtonControl("pad:leftShoulder");
        public ButtonControl rightShoulder { get; } = new ButtonControl("pad:rightShoulder");
        public ButtonControl leftTrigger { get; } = new ButtonControl("pad:leftTrigger");
        public ButtonControl rightTrigger { get; } = new ButtonControl("pad:rightTrigger");
        public DpadControl dpad { get; } = new DpadControl();
        public StickControl leftStick { get; } = new StickControl(() => InputHost.LeftStick);
        public StickControl rightStick { get; } = new StickControl(() => InputHost.RightStick);
    }
}
