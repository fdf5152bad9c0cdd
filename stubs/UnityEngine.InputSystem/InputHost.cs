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
        private static HashSet<string> s_Held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static HashSet<string> s_HeldLast = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static Vector2[] s_Vectors = new Vector2[3], s_VectorsLast = new Vector2[3];
        internal const int MousePosition = 0, LeftStick = 1, RightStick = 2;

        // Once a frame, before the engine frame: what was held becomes "held last frame", then the new
        // state is set. Names: keyboard keys as in the Input System ("space", "upArrow", "a", "digit1"),
        // "mouse:left"/"mouse:right", "pad:buttonSouth", "pad:dpad/up"... Gamepad.current appears with the
        // first pad control or non-zero stick and stays.
        public static void NextFrame(ICollection<string> held, Vector2 mousePosition, Vector2 leftStick, Vector2 rightStick)
        {
            HashSet<string> last = s_HeldLast;
            s_HeldLast = s_Held;
            s_Held = last;
            s_Held.Clear();
            if (held != null) s_Held.UnionWith(held);
            Array.Copy(s_Vectors, s_VectorsLast, 3);
            s_Vectors[MousePosition] = mousePosition;
            s_Vectors[LeftStick] = leftStick;
            s_Vectors[RightStick] = rightStick;
            bool padUsed = leftStick.x != 0f || leftStick.y != 0f || rightStick.x != 0f || rightStick.y != 0f;
            foreach (string name in s_Held) padUsed |= name.StartsWith("pad:", StringComparison.OrdinalIgnoreCase);
            if (padUsed && Gamepad.current == null) Gamepad.current = new XInputController();
        }

        // Back to nothing held and no gamepad; also forgets the UI's EventSystems and Selectables.
        public static void Reset()
        {
            s_Held.Clear();
            s_HeldLast.Clear();
            Array.Clear(s_Vectors);
            Array.Clear(s_VectorsLast);
            Gamepad.current = null;
            EventSystem.ResetAll();
            Selectable.ResetAll();
        }

        internal static bool IsHeld(string name, bool previous) => (previous ? s_HeldLast : s_Held).Contains(name);
        internal static Vector2 Vector(int which, bool previous) => (previous ? s_VectorsLast : s_Vectors)[which];

        internal static bool AnyKeyboardKey(bool previous)
        {
            foreach (string name in previous ? s_HeldLast : s_Held) if (name.IndexOf(':') < 0) return true;
            return false;
        }
    }
}
