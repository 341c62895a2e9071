using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Library.UI
{
    public class OnHoverGeneric : MonoBehaviour, IPointerEnterHandler
    {
        public event Action OnHoverEvents;

        public void OnPointerEnter(PointerEventData eventData)
        {
            OnHoverEvents?.Invoke();
        }
    }
}
