// Stand-in for the Unity Input System (UnityEngine.InputSystem): an action read from its bound controls.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public enum InputActionType { Button }

    public sealed class InputAction
    {
        // Host names of the bound controls: "<Keyboard>/enter" is "enter", "<Gamepad>/start" is "pad:start".
        internal readonly List<string> bindings = new List<string>();
        bool enabled;

        public void Enable() { enabled = true; }

        // A button action: performed in the frame when one of its controls goes down while none was held.
        public bool triggered => enabled && Held(false) && !Held(true);

        bool Held(bool previous) => bindings.Exists(b => InputHost.IsHeld(b, previous));
    }
}
