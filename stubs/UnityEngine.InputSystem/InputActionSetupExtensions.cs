// Stand-in for the Unity Input System (UnityEngine.InputSystem): building actions, maps and bindings in code.
using System;

namespace UnityEngine.InputSystem
{
    public static class InputActionSetupExtensions
    {
        public static InputAction AddAction(this InputActionMap map, string name, InputActionType type = default,
            string binding = null, string interactions = null, string processors = null, string groups = null,
            string expectedControlLayout = null)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Action must have name", nameof(name));
            InputAction action = new InputAction(name, type, binding);
            map.Add(action);
            return action;
        }

        // A control path such as "<Keyboard>/space" or "<Gamepad>/leftStick".
        public static BindingSyntax AddBinding(this InputAction action, string path, string interactions = null,
            string processors = null, string groups = null)
        {
            action.m_Bindings.Add(new InputAction.Binding { path = path });
            return new BindingSyntax(action);
        }

        // "2DVector" or "Dpad", optionally with "(mode=0|1|2)"; parts Up/Down/Left/Right come with With().
        public static CompositeSyntax AddCompositeBinding(this InputAction action, string composite,
            string interactions = null, string processors = null)
        {
            string kind = composite, args = "";
            int open = composite.IndexOf('(');
            if (open >= 0) { kind = composite.Substring(0, open); args = composite.Substring(open); }
            if (!kind.Equals("2DVector", StringComparison.OrdinalIgnoreCase) && !kind.Equals("Dpad", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("No binding composite with name '" + kind + "' has been registered", nameof(composite));
            InputAction.Binding binding = new InputAction.Binding { path = composite, composite = true };
            if (args.Replace(" ", "").Contains("mode=1")) binding.mode = 1;
            else if (args.Replace(" ", "").Contains("mode=2")) binding.mode = 2;
            action.m_Bindings.Add(binding);
            return new CompositeSyntax(action, binding);
        }

        public struct BindingSyntax
        {
            private readonly InputAction m_Action;
            internal BindingSyntax(InputAction action) { m_Action = action; }
            public BindingSyntax AddBinding(string path) => m_Action.AddBinding(path);
        }

        public struct CompositeSyntax
        {
            private readonly InputAction m_Action;
            private readonly InputAction.Binding m_Binding;
            internal CompositeSyntax(InputAction action, InputAction.Binding binding) { m_Action = action; m_Binding = binding; }

            // Adds a control to a part ("Up", "Down", "Left", "Right"); a part may have several.
            public CompositeSyntax With(string name, string binding, string groups = null, string processors = null)
            {
                m_Binding.parts.Add(new System.Collections.Generic.KeyValuePair<string, string>(name, binding));
                return this;
            }
        }
    }
}
