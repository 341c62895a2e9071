// Plain stand-in for Unity's InputField, so that the module runs outside the engine: a change of text raises onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [SerializeField]
        private string m_Text = "";

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
        public bool isFocused { get { return focused == this; } }

        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value)
                    return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
