// Stand-in for the Unity Input System (UnityEngine.InputSystem.Controls): axis, button and 2D controls.
using System;

namespace UnityEngine.InputSystem.Controls
{
    public class AxisControl : InputControl<float>
    {
        private readonly Func<bool, float> m_Read;
        internal AxisControl(string name, InputControl parent, Func<bool, float> read) : base(name, parent) { m_Read = read; }
        internal override float Read(bool previous) => m_Read(previous);
        internal override float Magnitude(bool previous) => Math.Abs(Read(previous));
    }

    public class ButtonControl : AxisControl
    {
        public const float DefaultPressPoint = 0.5f;
        public float pressPoint = -1f; // below 0: the default press point
        internal ButtonControl(string name, InputControl parent, Func<bool, float> read) : base(name, parent, read) { }
        internal static Func<bool, float> Held(string hostName) => previous => InputHost.IsHeld(hostName, previous) ? 1f : 0f;

        internal bool IsPressedAt(bool previous) => Read(previous) >= (pressPoint >= 0f ? pressPoint : DefaultPressPoint);
        public bool isPressed => IsPressedAt(false);
        public bool wasPressedThisFrame => IsPressedAt(false) && !IsPressedAt(true);
        public bool wasReleasedThisFrame => !IsPressedAt(false) && IsPressedAt(true);
    }

    public class KeyControl : ButtonControl
    {
        public Key keyCode { get; }
        internal KeyControl(string name, InputControl parent, Key key) : base(name, parent, Held(name)) { keyCode = key; }
    }

    public class Vector2Control : InputControl<Vector2>
    {
        private readonly Func<bool, Vector2> m_Read;
        public AxisControl x { get; }
        public AxisControl y { get; }

        internal Vector2Control(string name, InputControl parent, Func<bool, Vector2> read) : base(name, parent)
        {
            m_Read = read;
            x = new AxisControl("x", this, p => Read(p).x);
            y = new AxisControl("y", this, p => Read(p).y);
        }

        internal override Vector2 Read(bool previous) => m_Read(previous);
        internal override float Magnitude(bool previous) { Vector2 v = Read(previous); return (float)Math.Sqrt(v.x * v.x + v.y * v.y); }
    }

    // A stick: its vector comes from the host; up/down/left/right are its half-axes as buttons.
    public class StickControl : Vector2Control
    {
        public ButtonControl up { get; }
        public ButtonControl down { get; }
        public ButtonControl left { get; }
        public ButtonControl right { get; }

        internal StickControl(string name, InputControl parent, Func<bool, Vector2> read) : base(name, parent, read)
        {
            up = new ButtonControl("up", this, p => Clamp01(Read(p).y));
            down = new ButtonControl("down", this, p => Clamp01(-Read(p).y));
            left = new ButtonControl("left", this, p => Clamp01(-Read(p).x));
            right = new ButtonControl("right", this, p => Clamp01(Read(p).x));
        }

        private static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;
    }

    // A d-pad: four buttons; its vector is (right - left, up - down), diagonals normalised.
    public class DpadControl : Vector2Control
    {
        public ButtonControl up { get; }
        public ButtonControl down { get; }
        public ButtonControl left { get; }
        public ButtonControl right { get; }

        internal DpadControl(string name, InputControl parent, string hostPrefix) : base(name, parent, null)
        {
            up = new ButtonControl("up", this, ButtonControl.Held(hostPrefix + "/up"));
            down = new ButtonControl("down", this, ButtonControl.Held(hostPrefix + "/down"));
            left = new ButtonControl("left", this, ButtonControl.Held(hostPrefix + "/left"));
            right = new ButtonControl("right", this, ButtonControl.Held(hostPrefix + "/right"));
        }

        internal override Vector2 Read(bool previous)
        {
            float x = right.Read(previous) - left.Read(previous), y = up.Read(previous) - down.Read(previous);
            float len = (float)Math.Sqrt(x * x + y * y);
            return len > 1f ? new Vector2(x / len, y / len) : new Vector2(x, y);
        }
    }
}
