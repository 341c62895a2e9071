/*
 * Takes PurpleCost from the item's purple amount and adds the same amount to red, blue and yellow
 * each, tripling the total converted.
 */
using Synthesis.Recipes.UI;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class ConvertPurpleToOthers : CraftingAbility
    {
        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            item.PurpleAmount -= PurpleCost;
            item.RedAmount += PurpleCost;
            item.BlueAmount += PurpleCost;
            item.YellowAmount += PurpleCost;
        }
    }
}
