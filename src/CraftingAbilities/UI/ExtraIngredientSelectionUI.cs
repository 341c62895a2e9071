/*
 * Shows the inventory items that satisfy a recipe requirement as a selectable list, with a text
 * filter and a detail pane. SetUI registers the selection callback before filling the list,
 * because each list element receives the delegate as it stands when that element is created.
 * Clicking an element passes it to that callback, and inspecting it shows the item in the detail
 * pane. Update re-filters the list whenever the search text changes.
 */
using Inventory.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Synthesis.Traits;
using UnityEngine;
using UnityEngine.UI;


namespace Synthesis.Recipes.CraftingAbilities.UI
{
    public class ExtraIngredientSelectionUI : MonoBehaviour
    {
        [SerializeField]
        private Transform ingredientElementParent;

        [SerializeField]
        private GameObject ingredientListElementPrefab;

        private List<GameObject> currentIngredientList = new List<GameObject>();

        private Action<InventoryItemElement> IngredientSelectCallback;

        [SerializeField]
        private InputField searchBar;

        private string lastFrameSearch = "";

        [SerializeField]
        private ItemDetailUI detailUI;

        public void SetUI(RecipeRequirement requirement, Action<InventoryItemElement> Callback)
        {
            detailUI.SetUI(null);
            IngredientSelectCallback += Callback;
            PopulateList(requirement);
        }

        private void Update()
        {
            // The field starts out holding placeholder text, and focusing it clears that text so
            // typing starts from empty.
            if (searchBar.isFocused && searchBar.text == "Search...")
            {
                searchBar.text = "";
            }
            // Filters only when the text has changed since the last filtering, not every frame.
            // Matching is a case-sensitive substring test on key strings, and an empty search
            // matches every name, so clearing the bar shows all elements again.
            if (searchBar.text != "Search..." && searchBar.text != lastFrameSearch)
            {
                lastFrameSearch = searchBar.text;
                foreach (GameObject GO in currentIngredientList)
                {
                    Item targetItem = GO.GetComponent<InventoryItemElement>().TargetInventoryItem;
                    if (targetItem.NameKey.Contains(lastFrameSearch))
                    {
                        GO.SetActive(true);
                        continue;
                    }

                    // An item whose name does not match still stays visible if the name or
                    // description key of any regular or inherent trait contains the search.
                    List<Trait> checkingTraits = new List<Trait>();
                    checkingTraits.AddRange(targetItem.Traits);
                    checkingTraits.AddRange(targetItem.InherentTraits);

                    bool traitMatches = false;
                    foreach (Trait trait in checkingTraits)
                    {
                        if (trait.NameKey.Contains(lastFrameSearch) || trait.DescriptionKey.Contains(lastFrameSearch))
                        {
                            traitMatches = true;
                            break;
                        }
                    }

                    GO.SetActive(traitMatches);
                }
            }
        }

        public void PopulateList(RecipeRequirement category)
        {
            currentIngredientList.Clear();
            foreach (Item item in Inventory.InventoryObject.Instance.ItemsInInventory)
            {
                if (category.Matches(item))
                {
                    GameObject instance = Instantiate(ingredientListElementPrefab, ingredientElementParent);
                    instance.GetComponent<InventoryItemElement>().Set(item, IngredientSelectCallback, InspectIngredient);

                    currentIngredientList.Add(instance);
                }
            }
        }

        public void InspectIngredient(InventoryItemElement itemElement)
        {
            detailUI.SetUI(itemElement.TargetInventoryItem);
        }
    }
}
