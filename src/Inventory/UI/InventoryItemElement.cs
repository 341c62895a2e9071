using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Inventory.UI
{
    public class InventoryItemElement : MonoBehaviour, IPointerEnterHandler
    {
        [SerializeField]
        private Text nameField;
        [SerializeField]
        private Text qualityField;
        [SerializeField]
        private Button button;
        [SerializeField]
        private Image selectedIcon;

        private Action<InventoryItemElement> onHover;

        public Item TargetInventoryItem { get; private set; }

        public void Set(Item item, Action<InventoryItemElement> onClick, Action<InventoryItemElement> onHover)
        {
            TargetInventoryItem = item;
            this.onHover = onHover;
            nameField.GetComponent<Localize>().Term = item.NameKey;
            qualityField.text = item.Quality.ToString();
            button.onClick.AddListener(() => onClick?.Invoke(this));
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            onHover?.Invoke(this);
        }

        public void Select()
        {
            selectedIcon.enabled = true;
        }

        public void Toggle()
        {
            selectedIcon.enabled = !selectedIcon.enabled;
        }
    }
}
