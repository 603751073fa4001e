// Stand-in of the Unity engine: Dropdown. Its value is an index into its options; a new value calls
// the onValueChanged listeners.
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
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }

            [SerializeField] string m_Text;
            [SerializeField] Sprite m_Image;

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }

            public Sprite image
            {
                get { return m_Image; }
                set { m_Image = value; }
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] int m_Value;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                if (m_Options.Count == 0) return;
                int v = Mathf.Clamp(value, 0, m_Options.Count - 1);
                if (m_Value == v) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }
}
