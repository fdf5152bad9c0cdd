// Stand-in for the Unity Input System (UnityEngine.InputSystem): a named set of actions.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputActionMap
    {
        private readonly List<InputAction> m_Actions = new List<InputAction>();

        public InputActionMap(string name = null) { this.name = name; }

        public string name { get; }
        public IReadOnlyList<InputAction> actions => m_Actions;
        public bool enabled => m_Actions.Exists(a => a.enabled);
        public void Enable() { foreach (InputAction a in m_Actions) a.Enable(); }
        public void Disable() { foreach (InputAction a in m_Actions) a.Disable(); }

        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            InputAction found = m_Actions.Find(a => string.Equals(a.name, actionNameOrId, StringComparison.OrdinalIgnoreCase));
            if (found == null && throwIfNotFound) throw new ArgumentException("No action '" + actionNameOrId + "' in map '" + name + "'");
            return found;
        }

        public InputAction this[string actionNameOrId] => FindAction(actionNameOrId)
            ?? throw new KeyNotFoundException("Cannot find action '" + actionNameOrId + "' in map '" + name + "'");

        internal void Add(InputAction action)
        {
            if (enabled) throw new InvalidOperationException("Cannot add action '" + action.name + "' to map '" + name + "' while the map is enabled");
            if (FindAction(action.name) != null) throw new InvalidOperationException("Cannot add action with duplicate name '" + action.name + "' to map '" + name + "'");
            action.actionMap = this;
            m_Actions.Add(action);
        }
    }
}
