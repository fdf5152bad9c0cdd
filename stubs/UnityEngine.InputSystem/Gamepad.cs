// Stand-in for the Unity Input System (UnityEngine.InputSystem): a gamepad, present once the host uses one.
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Gamepad : InputDevice
    {
        // Null until the host holds a "pad:" control or moves a stick (see InputHost).
        public static Gamepad current { get; internal set; }

        public Gamepad() : this("Gamepad") { }

        protected Gamepad(string name) : base(name)
        {
            buttonSouth = Button("buttonSouth", "a");
            buttonEast = Button("buttonEast", "b");
            buttonWest = Button("buttonWest", "x");
            buttonNorth = Button("buttonNorth", "y");
            startButton = Button("start", null);
            selectButton = Button("select", null);
            leftShoulder = Button("leftShoulder", null);
            rightShoulder = Button("rightShoulder", null);
            leftTrigger = Button("leftTrigger", null);
            rightTrigger = Button("rightTrigger", null);
            dpad = new DpadControl("dpad", this, "pad:dpad");
            leftStick = new StickControl("leftStick", this, p => InputHost.Vector(InputHost.LeftStick, p));
            rightStick = new StickControl("rightStick", this, p => InputHost.Vector(InputHost.RightStick, p));
        }

        // A button read from the host's "pad:<name>", also reachable in paths under its alias.
        private ButtonControl Button(string name, string alias)
        {
            ButtonControl b = new ButtonControl(name, this, ButtonControl.Held("pad:" + name));
            if (alias != null) Register(alias, b);
            return b;
        }

        public ButtonControl buttonSouth { get; }
        public ButtonControl buttonEast { get; }
        public ButtonControl buttonWest { get; }
        public ButtonControl buttonNorth { get; }
        public ButtonControl startButton { get; }
        public ButtonControl selectButton { get; }
        public ButtonControl leftShoulder { get; }
        public ButtonControl rightShoulder { get; }
        public ButtonControl leftTrigger { get; }
        public ButtonControl rightTrigger { get; }
        public DpadControl dpad { get; }
        public StickControl leftStick { get; }
        public StickControl rightStick { get; }
        public ButtonControl aButton => buttonSouth;
        public ButtonControl bButton => buttonEast;
        public ButtonControl xButton => buttonWest;
        public ButtonControl yButton => buttonNorth;
    }
}
