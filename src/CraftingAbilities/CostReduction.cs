/*
 * Subtracts the color costs, then adds the configured amount to the item's Cost. A negative amount
 * lowers it.
 */
using Synthesis.Recipes.UI;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class CostReduction : CraftingAbility
    {
        [SerializeField]
        private int amount;

        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            base.ApplyCraftingAbility(item, synergyUI);

            item.Cost += amount;
        }
    }
}
