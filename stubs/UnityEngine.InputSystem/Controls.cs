// Stand-in for the Unity Input System (UnityEngine.InputSystem.Controls): buttons, keys, sticks and the d-pad.
using System;

namespace UnityEngine.InputSystem.Controls
{
    // A button read from what the host holds under its name ("space", "mouse:left", "pad:buttonWest").
    public class ButtonControl
    {
        readonly string hostName;
        internal ButtonControl(string hostName) { this.hostName = hostName; }

        public bool isPressed => InputHost.IsHeld(hostName, false);
        public bool wasPressedThisFrame => isPressed && !InputHost.IsHeld(hostName, true);
    }

    public class KeyControl : ButtonControl
    {
        internal KeyControl(string hostName) : base(hostName) { }
    }

    public class Vector2Control
    {
        readonly Func<Vector2> read;
        internal Vector2Control(Func<Vector2> read) { this.read = read; }

        public Vector2 ReadValue() => read();
    }

    public class StickControl : Vector2Control
    {
        internal StickControl(Func<Vector2> read) : base(read) { }
    }

    public class DpadControl
    {
        public ButtonControl up { get; } = new ButtonControl("pad:dpad/up");
        public ButtonControl down { get; } = new ButtonControl("pad:dpad/down");
        public ButtonControl left { get; } = new ButtonControl("pad:dpad/left");
        public ButtonControl right { get; } = new ButtonControl("pad:dpad/right");
    }
}
