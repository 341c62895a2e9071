/*
 * Pays the color costs, then adds a flat amount to the item's crafting value bonus and scales the
 * whole bonus by a multiplier.
 */
using Synthesis.Recipes.UI;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class IncreaseCraftingValue : CraftingAbility
    {
        [SerializeField]
        private float multiplierCraftingValue = 1.0f;

        [SerializeField]
        private int flatCraftingValue;

        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            base.ApplyCraftingAbility(item, synergyUI);

            item.CraftingValueBonus += flatCraftingValue;

            // The cast truncates toward zero, and the multiplier also scales any earlier bonus:
            // bonus 5, flat 2, multiplier 1.5 gives (int)10.5 = 10.
            item.CraftingValueBonus = (int)(item.CraftingValueBonus * multiplierCraftingValue);
        }
    }
}
