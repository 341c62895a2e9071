/*
 * Base crafting ability. It holds four color costs, localization keys, and cost display data,
 * checks whether an item has enough of each color, and subtracts those costs when applied.
 * Subclasses override ApplyCraftingAbility, call the base to pay the costs, and then change other
 * item values. The list element calls CheckCraftingAbility before ApplyCraftingAbility.
 */
using UnityEngine;
using I2.Loc;

using Synthesis.Recipes.UI;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class CraftingAbility : MonoBehaviour
    {
        [SerializeField]
        private int redCost;
        [SerializeField]
        private int blueCost;
        [SerializeField]
        private int yellowCost;
        [SerializeField]
        private int purpleCost;

        [SerializeField]
        private string nameKey;
        [SerializeField]
        private string descriptionKey;
        /// <summary>
        /// Shown as is on the element's cost label, unlike the name and description, which are
        /// localization terms.
        /// </summary>
        [SerializeField]
        private string costText;
        [SerializeField]
        private Color costColor = Color.black;

        public int RedCost { get { return redCost; } set { redCost = value; } }
        public int BlueCost { get { return blueCost; } set { blueCost = value; } }
        public int YellowCost { get { return yellowCost; } set { yellowCost = value; } }
        public int PurpleCost { get { return purpleCost; } set { purpleCost = value; } }
        public string NameKey { get { return nameKey; } set { nameKey = value; } }
        public string DescriptionKey { get { return descriptionKey; } set { descriptionKey = value; } }
        public string CostText { get { return costText; } set { costText = value; } }
        public Color CostColor { get { return costColor; } set { costColor = value; } }




        /// <summary>
        /// Returns false at the first color whose amount is below its cost. A zero cost always
        /// passes, even for a negative amount. Example: RedCost 3 fails with RedAmount 2 and passes
        /// with 3.
        /// </summary>
        public virtual bool CheckCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            if (item.RedAmount < RedCost && RedCost != 0) return false;
            if (item.BlueAmount < BlueCost && BlueCost != 0) return false;
            if (item.YellowAmount < YellowCost && YellowCost != 0) return false;
            if (item.PurpleAmount < PurpleCost && PurpleCost != 0) return false;

            return true;
        }

        /// <summary>
        /// Subtracts every cost without checking, so amounts can go negative if
        /// CheckCraftingAbility was not called first.
        /// </summary>
        public virtual void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            item.RedAmount -= RedCost;
            item.BlueAmount -= BlueCost;
            item.YellowAmount -= YellowCost;
            item.PurpleAmount -= PurpleCost;
        }

        /// <summary>
        /// The default only logs; costs taken by ApplyCraftingAbility are not given back here.
        /// </summary>
        public virtual void RemoveCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            Debug.Log("Removes Nothing");
        }

        /// <summary>
        /// Every ability counts as unlocked unless a subclass overrides this.
        /// </summary>
        public virtual bool IsUnlocked()
        {
            return true;
        }

    }
}
