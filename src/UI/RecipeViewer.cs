/*
 * Displays a recipe: the resulting item's details, the produced quantity, and one row per
 * requirement. UpdateUI runs on Start; setting CurrentRecipe does not refresh the display by
 * itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Recipes.UI
{
    public class RecipeViewer : MonoBehaviour
    {
        public Recipe CurrentRecipe 
        { 
            get => currentRecipe;
            set => currentRecipe = value;
        }
        [SerializeField] Recipe currentRecipe;

        [SerializeField] Sprite defaultTargetSprite;
        [SerializeField] Text quantityField;
        [SerializeField] Inventory.UI.ItemDetailUI itemDetailUI;
        [SerializeField] List<IngredientRequirementUI> ingredientRequirements;

        

        private void Start()
        {
            UpdateUI();
        }

        public void UpdateUI()
        {
            
            
                if (CurrentRecipe != null)
                {
                    itemDetailUI.SetUI(currentRecipe.ResultingItem);
                    // An ItemsProduced of 3 shows as x3.
                    quantityField.text = "x" + currentRecipe.ItemsProduced;
                }
                else
                {
                    itemDetailUI.SetUI(null);
                }

                // Rows beyond the recipe's requirements, or every row when there is no recipe,
                // receive null and 0.
                for (int i = 0; i < ingredientRequirements.Count; i++)
                {
                    if (CurrentRecipe == null || i >= CurrentRecipe.Requirements.Count)
                        ingredientRequirements[i].SetUI(null, 0);
                    else
                    {
                        ingredientRequirements[i].SetUI(CurrentRecipe.Requirements[i].Requirement, CurrentRecipe.Requirements[i].Quantity);
                    }
                }
        }
    }
}
