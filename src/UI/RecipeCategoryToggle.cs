/*
 * Fills the parent recipe list with this toggle's category whenever the toggle turns on; turning
 * it off does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Recipes.UI
{
    public class RecipeCategoryToggle : MonoBehaviour
    {
        [SerializeField] private RecipeRequirement category;
        [SerializeField] private bool startsOn = false;

        private void Awake() 
        {
            GetComponent<Toggle>().onValueChanged.AddListener(OnChange);
            if (startsOn)
            {
                // Select only focuses the toggle, so the list is filled by calling the handler
                // directly.
                GetComponent<Toggle>().Select();
                OnChange(true);
            }
        }

        private void OnChange(bool state) 
        {
            if (state)
            {
                GetComponentInParent<RecipeSelectUI>()?.PopulateList(category);
            }
        }
    }
}
