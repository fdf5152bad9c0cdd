// Stand-in for the Unity Input System (UnityEngine.InputSystem): a named set of actions.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputActionMap
    {
        internal readonly List<InputAction> actions = new List<InputAction>();

        public InputActionMap(string name) { }

        public void Enable() { foreach (InputAction a in actions) a.Enable(); }
    }
}
