using System.Collections.Generic;
using UnityEngine;

namespace Inventory
{
    [CreateAssetMenu(menuName = "Inventory/InventoryObject")]
    public class InventoryObject : ScriptableObject
    {
        public static InventoryObject Instance;

        [SerializeField]
        private List<Item> itemsInInventory = new List<Item>();

        public List<Item> ItemsInInventory { get { return itemsInInventory; } set { itemsInInventory = value; } }

        private void OnEnable()
        {
            Instance = this;
        }
    }
}
