/*
 * Fills one ingredient row of a recipe with its icon, localized name and required quantity, and
 * shows a warning icon when the inventory holds too few matching items. A null requirement blanks
 * the row.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Recipes.UI
{
    public class IngredientRequirementUI : MonoBehaviour
    {
        [SerializeField] Image ingredientIcon;
        [SerializeField] Text ingredientNameField;
        [SerializeField] Text quantityField;
        [SerializeField] Image notEnoughIngredientIcon;
        

        public void SetUI(RecipeRequirement requirement, int quantity)
        {
            if(requirement == null)
            {
                quantityField.text = "";
                ingredientNameField.text = "";
                ingredientIcon.enabled = false;
                notEnoughIngredientIcon.enabled = false;
                return;
            }
            quantityField.text = "x" + quantity;
            // Sets the localization term instead of the text, so the Localize component supplies
            // the translated name.
            ingredientNameField.GetComponent<Localize>().Term = requirement.DescriptionKey;
            ingredientIcon.sprite = requirement.icon;
            ingredientIcon.enabled = true;

            // For example, a quantity of 3 with 2 matching inventory items shows the warning,
            // while 3 or more matches hide it.
            if(quantity > requirement.ReturnOnlyMatches(Inventory.InventoryObject.Instance.ItemsInInventory).Count)
            {
                notEnoughIngredientIcon.enabled = true;
            }
            else
            {
                notEnoughIngredientIcon.enabled = false;
            }
        }
    }
}
