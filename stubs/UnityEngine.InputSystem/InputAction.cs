// Stand-in for the Unity Input System (UnityEngine.InputSystem): an action read from its bound controls.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public enum InputActionType { Value, Button, PassThrough }

    public sealed class InputAction
    {
        // A binding: one control path, or a composite ("2DVector"/"Dpad") with its parts.
        internal sealed class Binding
        {
            public string path;
            public bool composite;
            public int mode; // 2DVector mode: 0 digital normalised, 1 digital, 2 analog
            public readonly List<KeyValuePair<string, string>> parts = new List<KeyValuePair<string, string>>();
        }

        private struct Reading
        {
            public float magnitude, scalar;
            public Vector2 vector;
            public bool isVector;
        }

        internal readonly List<Binding> m_Bindings = new List<Binding>();

        public InputAction(string name = null, InputActionType type = default, string binding = null,
            string interactions = null, string processors = null, string expectedControlType = null)
        {
            this.name = name;
            this.type = type;
            if (!string.IsNullOrEmpty(binding)) m_Bindings.Add(new Binding { path = binding });
        }

        public string name { get; }
        public InputActionType type { get; }
        public InputActionMap actionMap { get; internal set; }
        public bool enabled { get; private set; }
        public void Enable() { enabled = true; }
        public void Disable() { enabled = false; }

        // Nothing is reported while the action is disabled, as in Unity.
        public bool IsPressed() => enabled && Pressed(Read(false));
        public bool WasPressedThisFrame() => enabled && Pressed(Read(false)) && !Pressed(Read(true));
        public bool WasReleasedThisFrame() => enabled && !Pressed(Read(false)) && Pressed(Read(true));
        public bool WasPerformedThisFrame() => triggered;

        // Performed this frame: a Button when pressed past the press point; a Value when its
        // (non-zero) value changed; a PassThrough on any change.
        public bool triggered
        {
            get
            {
                if (!enabled) return false;
                if (type == InputActionType.Button) return WasPressedThisFrame();
                Reading now = Read(false), last = Read(true);
                bool changed = now.isVector != last.isVector || (now.isVector ? !Same(now.vector, last.vector) : now.scalar != last.scalar);
                return changed && (type == InputActionType.PassThrough || now.magnitude > 0f);
            }
        }

        // float (a button gives 1 or 0, a vector its length) or Vector2 (sticks, d-pads, composites, mouse position).
        public TValue ReadValue<TValue>() where TValue : struct
        {
            Reading r = enabled ? Read(false) : default;
            if (typeof(TValue) == typeof(float)) return (TValue)(object)(r.isVector ? r.magnitude : r.scalar);
            if (typeof(TValue) == typeof(Vector2)) return (TValue)(object)(r.isVector ? r.vector : new Vector2(0f, 0f));
            throw new InvalidOperationException("Cannot read value of type '" + typeof(TValue).Name + "' from action '" + name + "'");
        }

        public override string ToString() => actionMap != null ? actionMap.name + "/" + name : name;

        private static bool Pressed(Reading r) => r.magnitude >= ButtonControl.DefaultPressPoint;
        private static bool Same(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;

        // The most actuated binding drives the action (Unity's conflict resolution); ties keep the first.
        private Reading Read(bool previous)
        {
            Reading best = default;
            bool any = false;
            foreach (Binding b in m_Bindings)
            {
                Reading r = b.composite ? ReadComposite(b, previous) : ReadControl(InputDevice.Resolve(b.path), previous);
                if (!any || r.magnitude > best.magnitude) { best = r; any = true; }
            }
            return best;
        }

        private static Reading ReadControl(InputControl control, bool previous)
        {
            Reading r = default;
            if (control is InputControl<Vector2> v)
            {
                r.isVector = true;
                r.vector = v.Read(previous);
                r.magnitude = Length(r.vector);
            }
            else if (control is InputControl<float> f)
            {
                r.scalar = f.Read(previous);
                r.magnitude = Math.Abs(r.scalar);
            }
            return r;
        }

        // 2DVector/Dpad: (right - left, up - down) from the parts; digital modes read parts as buttons.
        private static Reading ReadComposite(Binding b, bool previous)
        {
            float up = 0f, down = 0f, left = 0f, right = 0f;
            foreach (KeyValuePair<string, string> part in b.parts)
            {
                InputControl c = InputDevice.Resolve(part.Value);
                float m = c == null ? 0f : c.Magnitude(previous);
                if (b.mode != 2) m = m >= ButtonControl.DefaultPressPoint ? 1f : 0f;
                switch (part.Key.ToLowerInvariant())
                {
                    case "up": up = Math.Max(up, m); break;
                    case "down": down = Math.Max(down, m); break;
                    case "left": left = Math.Max(left, m); break;
                    case "right": right = Math.Max(right, m); break;
                }
            }
            Vector2 v = new Vector2(right - left, up - down);
            float len = Length(v);
            if (b.mode == 0 && len > 0f) v = new Vector2(v.x / len, v.y / len);
            return new Reading { isVector = true, vector = v, magnitude = Length(v) };
        }

        private static float Length(Vector2 v) => (float)Math.Sqrt(v.x * v.x + v.y * v.y);
    }
}
