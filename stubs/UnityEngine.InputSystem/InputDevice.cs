// Stand-in for the Unity Input System (UnityEngine.InputSystem): a device and its named controls.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputDevice : InputControl
    {
        private readonly Dictionary<string, InputControl> m_Controls = new Dictionary<string, InputControl>(StringComparer.OrdinalIgnoreCase);

        protected InputDevice(string name) : base(name, null) { }

        internal void Register(string relativePath, InputControl control) { m_Controls[relativePath] = control; }

        internal InputControl Lookup(string relativePath) => m_Controls.TryGetValue(relativePath.Trim('/'), out InputControl c) ? c : null;
        internal override float Magnitude(bool previous) => 0f;

        // Finds the control of a binding path like "<Keyboard>/space" or "<Gamepad>/dpad/up" on the
        // current device of that layout; null when that device is missing.
        internal static InputControl Resolve(string bindingPath)
        {
            if (string.IsNullOrEmpty(bindingPath) || bindingPath[0] != '<') return null;
            int close = bindingPath.IndexOf('>');
            if (close < 0) return null;
            InputDevice device = bindingPath.Substring(1, close - 1).ToLowerInvariant() switch
            {
                "keyboard" => Keyboard.current,
                "mouse" or "pointer" => Mouse.current,
                "gamepad" => Gamepad.current,
                "xinputcontroller" => Gamepad.current as XInput.XInputController,
                _ => null
            };
            return device?.Lookup(bindingPath.Substring(close + 1));
        }
    }
}
