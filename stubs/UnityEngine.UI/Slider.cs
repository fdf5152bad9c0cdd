// Stand-in for the Unity UI package (UnityEngine.UI): a value bar between minValue and maxValue.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        float m_MinValue, m_MaxValue = 1f, m_Value;

        // Changing a bound clamps the value again.
        public float minValue { get => m_MinValue; set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }
        public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }

        // Where the value sits between the bounds, 0..1 (0 when the bounds are equal).
        public float normalizedValue => m_MaxValue == m_MinValue ? 0f : (m_Value - m_MinValue) / (m_MaxValue - m_MinValue);
    }
}
