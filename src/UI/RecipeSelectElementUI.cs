/*
 * Fills one recipe row. It shows the result's localized name and counts inventory items with the
 * same name key. It marks the recipe craftable only if every requirement has at least its quantity
 * of matching inventory items.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Synthesis.Recipes.UI
{
    public class RecipeSelectElementUI : MonoBehaviour
    {
        [SerializeField] private Image CraftableIcon;
        [SerializeField] private Image CannotCraftIcon;
        [SerializeField] private Image OneStepRemovedCraftable;
        [SerializeField] private Text NameField;
        [SerializeField] private Text QuantityField;

        public void SetUI(Recipe recipe)
        {
            NameField.GetComponent<Localize>().Term = recipe.ResultingItem.NameKey;
            int quantity = 0;
            // Items match by name key only, so two inventory items with the result's key show
            // "x2".
            foreach (Item i in Inventory.InventoryObject.Instance.ItemsInInventory)
            {
                if (i.NameKey == recipe.ResultingItem.NameKey)
                    quantity++;
            }
            QuantityField.text = "x" + quantity.ToString();

            // This always hides the one-step icon.
            OneStepRemovedCraftable.enabled = false;

            bool craftable = true;
            foreach (Recipe.RequirementPair r in recipe.Requirements)
            {
                // Each requirement is counted against the full inventory, so one item can satisfy
                // several requirements. The loop stops at the first requirement that is short.
                if (r.Quantity > r.Requirement.ReturnOnlyMatches(Inventory.InventoryObject.Instance.ItemsInInventory).Count)
                {
                    craftable = false;
                    break;
                }
            }
            // Only the icon that does not apply is hidden; the other keeps the prefab's state. A
            // recipe with no requirements counts as craftable.
            if (craftable)
                CannotCraftIcon.enabled = false;
            else
                CraftableIcon.enabled = false;
        }
    }
}
