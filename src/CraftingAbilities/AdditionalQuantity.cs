/*
 * Adds a fixed number of bonus items to the crafted item, then lets the base class subtract the
 * ability's color costs.
 */
using Synthesis.Recipes.UI;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class AdditionalQuantity : CraftingAbility
    {
        [SerializeField]
        private int bonusQuanity = 0;

        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            // Only BonusItems changes here, so the order relative to the base call does not affect
            // the result.
            item.BonusItems += bonusQuanity;

            base.ApplyCraftingAbility(item, synergyUI);
        }
    }
}
