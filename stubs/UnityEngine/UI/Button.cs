// Plain stand-in for Unity's Button, so that the module runs outside the engine: Player.Click invokes onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}
