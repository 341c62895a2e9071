/*
 * Adds the asset's set boost to the crafting value of the item it is given, with no cap; a
 * negative boost lowers it.
 */
using UnityEngine;

namespace Synthesis.Traits
{
    [CreateAssetMenu(menuName = "Synthesis/Traits/CraftingValueBoost")]
    public class CraftingValueBoostTrait : Trait, ISynthesisTimeTrait
    {
        [SerializeField]
        private int craftingValueBoost;

        public void ModifyItem(Item item)
        {
            item.CraftingValue += craftingValueBoost;
        }
    }
}
