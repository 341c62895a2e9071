// Plain stand-in for Unity's IPointerEnterHandler, so that the module runs outside the engine: Player.Point calls it.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
