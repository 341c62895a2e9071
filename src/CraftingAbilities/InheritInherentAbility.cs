/*
 * Lets the player copy one inherent trait from an inventory item onto the item being crafted.
 * Applying the ability opens a picker limited to the required item type. Picking an item replaces
 * the picker with a detail panel, and clicking one of that item's inherent traits stores it as the
 * crafted item's inherited trait and closes the panel. The instance field holds whichever panel is
 * currently open.
 */
using UnityEngine;
using Library.UI;
using Synthesis.Recipes.UI;
using Synthesis.Traits;
using Inventory.UI;
using Synthesis.Recipes.CraftingAbilities.UI;

namespace Synthesis.Recipes.CraftingAbilities
{
    public class InheritInherentAbility : CraftingAbility
    {
        [SerializeField]
        private GameObject extraIngedientSelectionUIPrefab;

        [SerializeField]
        private Transform parentForNewUI;

        [SerializeField]
        private RecipeRequirement requiredItemType;

        [SerializeField]
        private GameObject inherentSelectUI;

        private GameObject instance;

        private SynthesisItem storedItem;

        public override void ApplyCraftingAbility(SynthesisItem item, CraftingSynergyUI synergyUI)
        {
            base.ApplyCraftingAbility(item, synergyUI);

            instance = Instantiate(extraIngedientSelectionUIPrefab, parentForNewUI);
            instance.GetComponent<ExtraIngredientSelectionUI>().SetUI(requiredItemType, ItemSelectCallback);

            storedItem = item;
        }


        private void ItemSelectCallback(InventoryItemElement itemElement)
        {
            Destroy(instance);

            instance = Instantiate(inherentSelectUI, parentForNewUI);

            instance.GetComponentInChildren<ItemDetailUI>().SetUI(itemElement.TargetInventoryItem);
            TraitUIElement[] elements = instance.GetComponentsInChildren<TraitUIElement>();

            for (int i = 0; i < elements.Length; i++)
            {
                // Declared inside the loop body, so it is a fresh variable each pass and every
                // click handler captures its own element.
                TraitUIElement element = elements[i];
                if (element.Inherent)
                {
                    element.OnClickEvents += () => { SelectTrait(element.TargetTrait); Debug.Log(element.TargetTrait); };
                }
            }
        }

        private void SelectTrait(Trait trait)
        {
            Destroy(instance);
            storedItem.InheritedTrait = trait;
        }
    }
}
