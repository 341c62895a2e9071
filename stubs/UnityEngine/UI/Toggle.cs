// Plain stand-in for Unity's Toggle, so that the module runs outside the engine:
// in a group, turning one on turns the others off.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public ToggleGroup group;
        [SerializeField]
        private bool m_IsOn;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                if (value && group != null)
                {
                    foreach (Toggle other in group.GetComponentsInChildren<Toggle>())
                    {
                        if (other.group == group)
                            other.isOn = false;
                    }
                }
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
