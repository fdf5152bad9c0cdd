// Stand-in for the Unity UI package (UnityEngine.UI): a list of options with one picked.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        public DropdownEvent onValueChanged { get; } = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();

        // Clamped to the options; a different value raises onValueChanged. Without options it stays.
        int m_Value;
        public int value
        {
            get => m_Value;
            set
            {
                if (options.Count == 0) return;
                value = Math.Clamp(value, 0, options.Count - 1);
                if (value == m_Value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }

        public void AddOptions(List<string> options) { foreach (string s in options) this.options.Add(new OptionData(s)); }
    }
}
