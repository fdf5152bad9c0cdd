// Stand-in for the Unity Input System (UnityEngine.InputSystem): base of every control and device.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public abstract class InputControl
    {
        private readonly string m_RelativePath;

        // A control registers itself on its device under its path below the device ("dpad/up").
        protected InputControl(string name, InputControl parent)
        {
            this.name = name;
            this.parent = parent;
            device = parent == null ? (InputDevice)this : parent.device;
            if (parent == null) return;
            m_RelativePath = parent is InputDevice ? name : parent.m_RelativePath + "/" + name;
            device.Register(m_RelativePath, this);
        }

        public string name { get; }
        public string displayName => name;
        public InputControl parent { get; }
        public InputDevice device { get; }
        public string path => parent == null ? "/" + name : device.path + "/" + m_RelativePath;

        // Path below this control, case-insensitive, e.g. keyboard["space"] or gamepad["dpad/up"].
        public InputControl TryGetChildControl(string path)
            => device.Lookup(m_RelativePath == null ? path : m_RelativePath + "/" + path);
        public InputControl this[string path] => TryGetChildControl(path) ?? throw new KeyNotFoundException("Cannot find control '" + path + "' as child of '" + this.path + "'");

        public float EvaluateMagnitude() => Magnitude(false);
        public bool IsActuated(float threshold = 0f) => threshold == 0f ? Magnitude(false) > 0f : Magnitude(false) >= threshold;
        public override string ToString() => GetType().Name + ":" + path;

        // How far the control is moved from rest, now or at the previous frame.
        internal abstract float Magnitude(bool previous);
    }

    public abstract class InputControl<TValue> : InputControl where TValue : struct
    {
        protected InputControl(string name, InputControl parent) : base(name, parent) { }
        public TValue ReadValue() => Read(false);
        public TValue ReadValueFromPreviousFrame() => Read(true);
        internal abstract TValue Read(bool previous);
    }
}
