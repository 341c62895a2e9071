/*
 * First crafting step. For the chosen recipe, each requirement toggle selects a category, and the
 * panel lists every inventory item that matches it and is not equipped by the player party.
 * Clicking an item selects or deselects it, within each requirement's quantity, and keeps
 * SynthesisItem.Ingredients in step. Once the selected count equals the sum of all quantities,
 * CraftingSynergyUI opens with this SynthesisItem. Inspecting an item previews the result as if it
 * were added, and the search bar filters the shown rows.
 */
using Inventory.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Library.UI;
using Library.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Inventory;

namespace Synthesis.Recipes.UI
{
    public class IngredientSelectionUI : MonoBehaviour
    {
        public SynthesisItem SynthesisItem { get => synthesisItem; set => synthesisItem = value; }

        Recipe recipe;
        [SerializeField] List<IngredientRequirementToggle> toggles;
        [SerializeField] SynthesisItemPreviewUI targetItemPreview;
        [SerializeField] ItemDetailUI ingredientDetail;

        [SerializeField] Transform ingredientElementParent;
        [SerializeField] GameObject ingredientListElementPrefab;

        [SerializeField] GameObject craftingSynergyUI;

        [SerializeField] SearchBar searchBar;

        List<GameObject> currentIngredientList = new List<GameObject>();

        List<Item> selectedIngredients = new List<Item>();
        /// <summary>
        /// Number of items selected per requirement index.
        /// </summary>
        Dictionary<int, int> selectedIngredientCategories = new Dictionary<int, int>();
        /// <summary>
        /// The requirement index each selected item was picked under, so deselecting decrements the
        /// right counter even while another category is shown.
        /// </summary>
        Dictionary<Item, int> selectedIngredientCategoryIndices = new Dictionary<Item, int>();

        /// <summary>
        /// Stays -1 while no category is shown.
        /// </summary>
        int currentCategoryIndex = -1;
        SynthesisItem synthesisItem = new SynthesisItem();


        private void Start()
        {
            searchBar.OnTextChange += OnSearchChange;
        }

        /// <summary>
        /// Each row is hidden first. It is shown again if the item's NameKey or localized name,
        /// lowercased, contains the search text, or failing that, if any trait's key or localized
        /// name does.
        /// </summary>
        private void OnSearchChange(string search)
        {
            foreach (GameObject go in currentIngredientList)
            {
                Item item = go.GetComponent<InventoryItemElement>().TargetInventoryItem;
                go.SetActive(false);
                if (item.NameKey.ToLower().Contains(search) ||
                    GlobalLocalize.Localize(item.NameKey).ToLower().Contains(search))
                {
                    if(search == "craft")
                    {
                        Debug.Log(item.NameKey + " is item");
                    }
                    go.SetActive(true);
                    continue;
                }
                List<Traits.Trait> traits = new List<Traits.Trait>();
                traits.AddRange(item.Traits);
                traits.AddRange(item.InherentTraits);
                foreach (Traits.Trait trait in traits)
                {
                    if (trait.NameKey.ToLower().Contains(search) ||
                        GlobalLocalize.Localize(trait.NameKey).ToLower().Contains(search))
                    {
                        if (search == "craft")
                        {
                            Debug.Log(item.NameKey + ", " + trait.NameKey);
                        }
                        go.SetActive(true);
                        break;
                    }
                }
            }
        }

        public void StartUI(Recipe target)
        {
            recipe = target;
            SynthesisItem.Recipe = recipe;
            
            ingredientDetail.SetUI(null);

            // Toggles beyond the recipe's requirements get a null requirement and are hidden. Each
            // toggle's SetUI may call back into SwitchCategory.
            for(int i = 0; i < toggles.Count; i++)
            {
                if (i < recipe.Requirements.Count)
                {
                    toggles[i].SetUI(recipe.Requirements[i].Requirement, i, recipe.Requirements[i].Quantity);
                }
                else
                {
                    toggles[i].SetUI(null, i, 0);
                }
            }
            // The preview is drawn after the end of the frame rather than immediately.
            StartCoroutine(delayedUiStart());
        }

        IEnumerator delayedUiStart()
        {
            yield return new WaitForEndOfFrame();
            targetItemPreview.SetUI(SynthesisItem);
        }

        public void SwitchCategory(int index)
        {
            currentCategoryIndex = index;
            // An index past the requirements only records the index and keeps the current list.
            if (recipe.Requirements.Count <= index)
            {
                return;
            }
            PopulateList(recipe.Requirements[index].Requirement, currentCategoryIndex);
            searchBar.Clear();
        }

        public void PopulateList(RecipeRequirement category, int index)
        {
            // Old rows are destroyed before the new list is built, so rows never pile up across
            // category switches.
            foreach(GameObject go in currentIngredientList)
            {
                Destroy(go);
            }
            currentIngredientList.Clear();
            if(category == null)
            {
                currentCategoryIndex = -1;
                return;
            }
            foreach(Item item in InventoryObject.Instance.ItemsInInventory)
            {
                if (category.Matches(item) && !(AdventureParty.PlayerParty.Instance.ItemIsEquipped(item)))
                {
                    GameObject newGO = Instantiate(ingredientListElementPrefab, ingredientElementParent);
                    newGO.GetComponent<InventoryItemElement>().Set(item, SelectIngredient, InspectIngredient);
                    currentIngredientList.Add(newGO);
                    
                    // Items chosen earlier are marked again, because rows are recreated on every
                    // switch.
                    if (IsSelected(item))
                    {
                        newGO.GetComponent<InventoryItemElement>().Select();
                    }
                }
            }
        }
        private bool IsSelected(Item item)
        {
            return selectedIngredients.Contains(item);
        }



        public void SelectIngredient(InventoryItemElement itemElement)
        {
            // A second click on a selected item undoes it, using the index stored at selection
            // time, and skips the completion check.
            if (selectedIngredients.Contains(itemElement.TargetInventoryItem))
            {
                int categoryIndex = selectedIngredientCategoryIndices[itemElement.TargetInventoryItem];
                selectedIngredients.Remove(itemElement.TargetInventoryItem);
                selectedIngredientCategories[categoryIndex]--;
                SynthesisItem.Ingredients.Remove(itemElement.TargetInventoryItem);
                itemElement.Toggle();
                toggles[categoryIndex].UpdateText(selectedIngredientCategories[categoryIndex], recipe.Requirements[categoryIndex].Quantity);
                return;
            }
            if (selectedIngredientCategories.ContainsKey(currentCategoryIndex))
            {
                // A full category ignores further clicks; a category seen for the first time
                // starts at 0.
                if(selectedIngredientCategories[currentCategoryIndex] == recipe.Requirements[currentCategoryIndex].Quantity)
                {
                    return;
                }
            }
            else
            {
                selectedIngredientCategories.Add(currentCategoryIndex, 0);
            }
            itemElement.Toggle();
            selectedIngredientCategories[currentCategoryIndex]++;
            toggles[currentCategoryIndex].UpdateText(selectedIngredientCategories[currentCategoryIndex], recipe.Requirements[currentCategoryIndex].Quantity);
            selectedIngredients.Add(itemElement.TargetInventoryItem);
            selectedIngredientCategoryIndices[itemElement.TargetInventoryItem] = currentCategoryIndex;
            SynthesisItem.Ingredients.Add(itemElement.TargetInventoryItem);
            int total = 0;
            // Example: quantities 2 and 1 give a total of 3, so the third selection opens the
            // synergy UI.
            foreach(Recipe.RequirementPair requirement in recipe.Requirements)
            {
                total += requirement.Quantity;
            }
            if(total == selectedIngredients.Count)
            {
                GameObject newGO = Instantiate(craftingSynergyUI, transform);
                newGO.GetComponent<CraftingSynergyUI>().SetUI(recipe, this, SynthesisItem);
            }


        }

        public void InspectIngredient(InventoryItemElement itemElement)
        {
            // Calculate rebuilds the stats with the inspected item counted as a preview, without
            // adding it to Ingredients.
            SynthesisItem.Calculate(itemElement.TargetInventoryItem);
            ingredientDetail.SetUI(itemElement.TargetInventoryItem);
            targetItemPreview.SetUI(SynthesisItem);
        }
    }
}
