// Stand-in for the Unity UI package (UnityEngine.UI): a value bar between minValue and maxValue.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        private float m_MinValue, m_MaxValue = 1f, m_Value;
        private bool m_WholeNumbers;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        // Changing a bound or wholeNumbers clamps the value again (raising onValueChanged if it moves).
        public float minValue { get => m_MinValue; set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value, true); } } }
        public float maxValue { get => m_MaxValue; set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value, true); } } }
        public bool wholeNumbers { get => m_WholeNumbers; set { if (m_WholeNumbers != value) { m_WholeNumbers = value; Set(m_Value, true); } } }
        public virtual float value { get => m_WholeNumbers ? (float)Math.Round(m_Value) : m_Value; set => Set(value, true); }

        // Where the value sits between the bounds, 0..1 (0 when the bounds are equal).
        public float normalizedValue
        {
            get
            {
                float range = m_MaxValue - m_MinValue;
                if (Math.Abs(range) < Math.Max(1e-6f * Math.Max(Math.Abs(m_MinValue), Math.Abs(m_MaxValue)), float.Epsilon * 8f)) return 0f;
                return Clamp01((value - m_MinValue) / range);
            }
            set => this.value = m_MinValue + (m_MaxValue - m_MinValue) * Clamp01(value);
        }

        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }

        protected virtual void Set(float input, bool sendCallback)
        {
            float newValue = input < m_MinValue ? m_MinValue : input > m_MaxValue ? m_MaxValue : input;
            if (m_WholeNumbers) newValue = (float)Math.Round(newValue);
            if (m_Value == newValue) return;
            m_Value = newValue;
            if (sendCallback) m_OnValueChanged.Invoke(newValue);
        }

        private static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;
    }
}
