// Plain stand-in for Unity's PointerEventData, so that the module runs outside the engine.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
