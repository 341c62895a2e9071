// Plain stand-in for Unity's Selectable, so that the module runs outside the engine: Select() gives it the focus.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        internal static Selectable focused;

        public void Select()
        {
            focused = this;
        }
    }
}
