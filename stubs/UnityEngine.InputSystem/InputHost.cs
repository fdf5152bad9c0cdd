// Stand-in for the Unity Input System (UnityEngine.InputSystem): the host's hook that sets the device state.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem.XInput;
using UnityEngine.UI;

namespace UnityEngine.InputSystem
{
    public static class InputHost
    {
        static HashSet<string> s_Held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static HashSet<string> s_HeldLast = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        internal static Vector2 MousePosition, LeftStick, RightStick;

        // Once a frame, before the engine frame: what was held becomes "held last frame", then the new
        // state is set. Names: keyboard keys as in the Input System ("space", "upArrow", "a"),
        // "mouse:left"/"mouse:right", "pad:buttonSouth", "pad:dpad/up"... Gamepad.current appears with the
        // first pad control or non-zero stick and stays.
        public static void NextFrame(ICollection<string> held, Vector2 mousePosition, Vector2 leftStick, Vector2 rightStick)
        {
            s_HeldLast = s_Held;
            s_Held = new HashSet<string>(held, StringComparer.OrdinalIgnoreCase);
            MousePosition = mousePosition;
            LeftStick = leftStick;
            RightStick = rightStick;
            bool padUsed = leftStick.sqrMagnitude > 0f || rightStick.sqrMagnitude > 0f;
            foreach (string name in s_Held) padUsed |= name.StartsWith("pad:", StringComparison.OrdinalIgnoreCase);
            if (padUsed && Gamepad.current == null) Gamepad.current = new XInputController();
        }

        // Back to nothing held and no gamepad; also forgets the UI's EventSystem and Selectables.
        public static void Reset()
        {
            s_Held.Clear();
            s_HeldLast.Clear();
            MousePosition = LeftStick = RightStick = Vector2.zero;
            Gamepad.current = null;
            EventSystem.ResetAll();
            Selectable.ResetAll();
        }

        internal static bool IsHeld(string name, bool previous) => (previous ? s_HeldLast : s_Held).Contains(name);
    }
}
