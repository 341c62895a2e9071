/*
 * Lets the player choose which traits go onto a crafted item and then finishes the craft. SetUI
 * builds clickable elements from the ingredients' combined traits plus any inherited trait. Each
 * click toggles that trait in the chosen list, and every change rebuilds a preview item shown in
 * the detail pane. Pressing Return consumes the ingredients, rests the party for the recipe's
 * hours, adds the results to the inventory and shows each one.
 */
using System;
using System.Collections.Generic;
using Synthesis.Traits;
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Recipes.UI
{
    public class TraitUI : MonoBehaviour
    {
        [SerializeField]
        private Text traitDescriptionField;

        [SerializeField]
        private Transform traitElementParent;

        [SerializeField]
        private GameObject traitElementPrefab;

        [SerializeField]
        private Inventory.UI.ItemDetailUI detailUI;

        [SerializeField]
        private GameObject completedItemUIPrefab;

        private List<Trait> currentTraits = new List<Trait>();


        private Recipe recipe;
        private SynthesisItem currentItem;

        private List<Trait> CurrentTraits
        {
            get { return currentTraits; }
            set { currentTraits = value; }
        }

        private Item newItem;

        public void SetUI(Recipe _recipe, SynthesisItem _currentItem)
        {
            recipe = _recipe;
            currentItem = _currentItem;
            MakeTraitList();
            PreviewItem();
        }
        
        private void MakeTraitList()
        {
            List<Trait> displayTraits = new List<Trait>();
            foreach (Item item in currentItem.Ingredients)
                displayTraits.AddRange(item.Traits);

            // Combining runs before the inherited trait is added, so that trait takes part only in
            // the duplicate removal.
            displayTraits = Trait.TraitCombining(displayTraits);

            if (currentItem.InheritedTrait != null)
            {
                displayTraits.Add(currentItem.InheritedTrait);
            }

            displayTraits = Trait.RemoveDuplicates(displayTraits);

            foreach (Trait trait in displayTraits)
            {
                GameObject GO = Instantiate(traitElementPrefab, traitElementParent);
                GO.GetComponent<TraitUIElement>().SetUI(trait);

                // The lambda captures this iteration's trait, so each element toggles its own
                // trait.
                GO.GetComponent<TraitUIElement>().OnClickEvents += delegate { SelectOrUnSelectTrait(trait); };
                GO.GetComponentInChildren<Library.UI.OnHoverGeneric>().OnHoverEvents += delegate { OnElementHover(trait); };
            }
        }

        private void OnElementHover(Trait trait)
        {
            traitDescriptionField.GetComponent<I2.Loc.Localize>().Term = trait.DescriptionKey;
        }



        private void SelectOrUnSelectTrait(Trait trait)
        {
            if (CurrentTraits.Contains(trait))
            {
                CurrentTraits.Remove(trait);
            }
            else
            {
                CurrentTraits.Add(trait);
            }
            PreviewItem();
        }

        private void PreviewItem()
        {
            // Each preview replaces the previous one, which is destroyed first so that previews do
            // not pile up.
            Destroy(newItem);
            newItem = currentItem.MakeAResultItem(CurrentTraits);
            detailUI.SetUI(newItem);
        }


        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                // Failed ingredients are added to the list so that they are also removed from the
                // inventory and destroyed.
                currentItem.Ingredients.AddRange(currentItem.FailedIngredients);
                foreach (Item ingredient in currentItem.Ingredients)
                {
                    Inventory.InventoryObject.Instance.ItemsInInventory.Remove(ingredient);
                    Destroy(ingredient);
                }

                AdventureParty.PlayerParty.Instance.Rest(recipe.HoursSpent);

                // Each result is built separately, so an ItemsProduced of 2 with a BonusItems of 1
                // yields three items.
                for (int i = 0; i < recipe.ItemsProduced + currentItem.BonusItems; ++i)
                {
                    GameObject GO = Instantiate(completedItemUIPrefab, transform.parent);
                    Item resultItem = currentItem.MakeAResultItem(CurrentTraits);
                    GO.GetComponent<FinalResultUI>().SetUI(resultItem);
                    Inventory.InventoryObject.Instance.ItemsInInventory.Add(resultItem);
                }
                
                // Removes only this component, which stops further Return presses from repeating
                // the craft.
                Destroy(this);
            }
        }
        
    }
}
