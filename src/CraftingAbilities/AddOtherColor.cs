/*
 * Pays the inherited color costs from an item, then adds a fixed boost to each of the four colors.
 */
using Synthesis.Recipes.UI;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class AddOtherColor : CraftingAbility
    {

        [SerializeField]
        private int redBoost = 0;
        [SerializeField]
        private int blueBoost = 0;
        [SerializeField]
        private int yellowBoost = 0;
        [SerializeField]
        private int purpleBoost = 0;

        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            // Costs come out first and the boosts go into the same amounts, so each color's net
            // change is its boost minus its cost: cost 2 and boost 5 nets +3.
            base.ApplyCraftingAbility(item, synergyUI);

            item.RedAmount += redBoost;
            item.BlueAmount += blueBoost;
            item.YellowAmount += yellowBoost;
            item.PurpleAmount += purpleBoost;
        }
    }
}
