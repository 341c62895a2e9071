/*
 * Pays the color costs, then raises the item's quality by a flat amount and scales it by a
 * multiplier.
 */
using Synthesis.Recipes.UI;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class IncreaseQuality : CraftingAbility
    {
        [SerializeField]
        private float multiplierQualityIncrease = 1.0f;

        [SerializeField]
        private int flatQualityIncrease;

        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            base.ApplyCraftingAbility(item, synergyUI);

            item.Quality += flatQualityIncrease;

            // Flat before multiply, truncated by the cast: quality 10, flat 3, multiplier 1.2
            // gives (int)15.6 = 15.
            item.Quality = (int)(item.Quality * multiplierQualityIncrease);
        }
    }
}
