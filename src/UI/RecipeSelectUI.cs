/*
 * Rebuilds the recipe list for a category. It destroys the previous rows, then creates a row for
 * each unlocked recipe whose result matches the category. Clicking a row opens an ingredient
 * selection panel for its recipe. Hovering a row points the shared RecipeViewer at that recipe and
 * refreshes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Recipes.UI
{
    public class RecipeSelectUI : MonoBehaviour
    {
        [SerializeField] private RecipeList recipes;
        private List<GameObject> currentList = new List<GameObject>();
        [SerializeField] private GameObject elementPrefab;
        [SerializeField] private Transform listParent;

        [SerializeField] private Toggle defaultMenu;
        [SerializeField] private GameObject IngredientSelectUI;


        [SerializeField] private RecipeViewer viewer;

        public void PopulateList(RecipeRequirement category)
        {
            // Destroy takes effect at the end of the frame, but the list is cleared right away so
            // that only the new rows are tracked.
            foreach (GameObject GO in currentList)
                Destroy(GO);

            currentList.Clear();
            
            foreach (Recipe recipe in recipes.GetRecipes())
            {

                if (Unlocks.UnlockManager.Unlocked(recipe.UnlockKey))
                {
                    if (category.Matches(recipe.ResultingItem))
                    {
                        GameObject GO = Instantiate(elementPrefab, listParent);

                        GO.GetComponent<RecipeSelectElementUI>().SetUI(recipe);

                        // Each foreach iteration has its own recipe variable, so every row's click
                        // and hover lambdas keep that row's recipe.
                        GO.GetComponent<Button>().onClick.AddListener(() => MakeIngredientSelectUI(recipe));

                        GO.GetComponent<Library.UI.OnHoverGeneric>().OnHoverEvents += delegate { viewer.CurrentRecipe = recipe; viewer.UpdateUI(); };

                        currentList.Add(GO);
                    }
                }
                
            }
        }


        
        private void MakeIngredientSelectUI(Recipe recipe)
        {
            // The panel is parented to this object's first child, so at least one child must
            // exist. Each click creates a new panel.
            Instantiate(IngredientSelectUI, transform.GetChild(0)).GetComponent<IngredientSelectionUI>().StartUI(recipe);
        }
      

    }
}
