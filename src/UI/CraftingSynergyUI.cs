/*
 * Second crafting step. The ingredients chosen earlier are taken out of the SynthesisItem and
 * shown as buttons, and each click adds one back. The item is paid for from the character's item
 * points, or recorded as a failure when too few remain. The preview refreshes after each addition
 * and whenever the ability UI calls back. Once every ingredient has been added, pressing Return
 * opens the trait UI a single time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Synthesis.Testing;

namespace Synthesis.Recipes.UI
{
    public class CraftingSynergyUI : MonoBehaviour
    {
        List<Item> unselectedItems = new List<Item>();
        List<Item> selectedItems = new List<Item>();
        
        IngredientSelectionUI previousUI;
        Recipe currentRecipe;
        SynthesisItem currentItem;

        public SynthesisItem CurrentItem { get => currentItem; set => currentItem = value; }
        public int CurrentItemCostRemaining
        {
            get => currentItemCostRemaining;
            set => currentItemCostRemaining = value;
        }

        [SerializeField] Transform ingredientElementParent;
        [SerializeField] GameObject ingredientElementPrefab;
        List<GameObject> ingredientElements;

        [SerializeField] Text itemCostField;
        int currentItemCostRemaining;
        int startingItemCostAvailable;

        [SerializeField] SynthesisItemPreviewUI previewUI;
        [SerializeField] Synthesis.Recipes.CraftingAbilities.UI.CraftingAbilityUI abilityUI;

        List<Item> unusedIngredients;

        /// <summary>
        /// Sets UI and calculates things around a passed recipe and current item
        /// in the recipe.
        /// </summary>
        /// <param name="_currentRecipe">the recipe that we are currently crafting.</param>
        /// <param name="_previousUI">The UI element that created this UI element</param>
        /// <param name="_currentItem">The item associated with this UI element based around ingredients supplied by previous ui element.</param>
        public void SetUI(Recipe _currentRecipe, IngredientSelectionUI _previousUI, SynthesisItem _currentItem)
        {
            currentRecipe = _currentRecipe;
            previousUI = _previousUI;

            CurrentItem = _currentItem;
            unselectedItems.AddRange(CurrentItem.Ingredients);

            startingItemCostAvailable = DummyCraftingLevelCharacter.instance.ItemPoints;
            CurrentItemCostRemaining = startingItemCostAvailable;


            CurrentItem.ClearStats();

            PreviewUISet();
            // Hands the ability UI a callback that redraws the preview.
            abilityUI.SetUI(PreviewUISet);

            // Ingredients is emptied so the clicks below rebuild it through CalcOnlyNewItem, which
            // needs the cleared stats to start from an empty list.
            unusedIngredients = new List<Item>();
            unusedIngredients.AddRange(CurrentItem.Ingredients);
            CurrentItem.Ingredients.Clear();

            for (int i = 0; i < unusedIngredients.Count; i++)
            {
                GameObject newGO = Instantiate(ingredientElementPrefab, ingredientElementParent);
                // Copying the ingredient into a loop-local variable gives each click handler its
                // own item. The handler must not read unusedIngredients[i], since i is shared and
                // the list shrinks.
                Item ingredient = unusedIngredients[i];
                newGO.GetComponent<IngredientElementForSynergy>().SetUI(ingredient);
                Button button = newGO.GetComponentInChildren<Button>();
                button.onClick.AddListener(() =>
                {
                    AddItem(ingredient);
                    // Disabling the button stops the same ingredient being added twice.
                    button.enabled = false;
                });
            }
        }
        private void Update()
        {
            // The nextUi check stops later presses from opening the trait UI again.
            if (Input.GetKeyDown(KeyCode.Return) && unusedIngredients.Count == 0 && nextUi == null)
            {
                nextUi = Instantiate(traitUIPrefab, transform.parent);
                nextUi.GetComponent<TraitUI>().SetUI(currentRecipe, CurrentItem);
            }
        }
        private void AddItem(Item item)
        {
            unusedIngredients.Remove(item);
            // Example: with 10 points, an item costing 6 leaves 4, and a following item costing 5
            // then becomes a failure.
            if(item.ItemCost <= CurrentItemCostRemaining)
            {
                CurrentItemCostRemaining -= item.ItemCost;
                CurrentItem.CalcOnlyNewItem(item);
            }
            else
            {
                CurrentItem.CalcOnlyNewFailure(item);
            }
            itemCostField.text = "IC: " + currentItemCostRemaining + "/" + startingItemCostAvailable;
            previewUI.SetUI(CurrentItem);
        }

        void PreviewUISet()
        {
            previewUI.SetUI(CurrentItem);
        }

        [SerializeField] GameObject traitUIPrefab;

        GameObject nextUi;

        void UpdateItemPointField()
        {
            itemCostField.text = CurrentItemCostRemaining + "/" + startingItemCostAvailable;
        }
    }
}
