using System.Collections.Generic;
using UnityEngine;

namespace AdventureParty
{
    [CreateAssetMenu(menuName = "AdventureParty/PlayerParty")]
    public class PlayerParty : ScriptableObject
    {
        public static PlayerParty Instance;

        [SerializeField]
        private List<Item> equippedItems = new List<Item>();
        [SerializeField]
        private int hoursPassed;

        public List<Item> EquippedItems { get { return equippedItems; } set { equippedItems = value; } }
        public int HoursPassed { get { return hoursPassed; } set { hoursPassed = value; } }

        private void OnEnable()
        {
            Instance = this;
        }

        public bool ItemIsEquipped(Item item)
        {
            return equippedItems.Contains(item);
        }

        public void Rest(int hours)
        {
            hoursPassed += hours;
            Debug.Log("The party rests for " + hours + " hours (" + hoursPassed + " passed).");
        }
    }
}
