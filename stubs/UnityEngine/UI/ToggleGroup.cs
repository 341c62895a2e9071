// Plain stand-in for Unity's ToggleGroup, so that the module runs outside the engine: the toggles below it that name it.
namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
    }
}
