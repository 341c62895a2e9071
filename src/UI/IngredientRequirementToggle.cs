/*
 * Shows one recipe requirement slot as a toggle with an icon and a selected/needed counter. When
 * switched on, it tells the enclosing IngredientSelectionUI to show that slot's category.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Synthesis.Recipes.UI
{
    public class IngredientRequirementToggle : MonoBehaviour
    {
        [SerializeField] Image requirementImage;
        [SerializeField] Text requirementText;
        private RecipeRequirement requirement;
        private int thisIndex;
        private void Awake()
        {
            GetComponentInChildren<Toggle>().onValueChanged.AddListener(OnChange);
            // A toggle that starts on is also given UI focus.
            if(GetComponentInChildren<Toggle>().isOn)
                GetComponentInChildren<Toggle>().Select();
        }

        public void SetUI(RecipeRequirement recipeRequirement, int index, int quantityNeed)
        {

            thisIndex = index;
            requirement = recipeRequirement;
            // A null requirement hides the icon and counter and disables the toggle; this is used
            // for slots beyond the recipe's requirements.
            if(recipeRequirement != null)
            {
                requirementImage.sprite = recipeRequirement.icon;
                requirementImage.enabled = true;
                requirementText.enabled = true;
                requirementText.text = 0 + "/" + quantityNeed;
                GetComponentInChildren<Toggle>().enabled = true;
            }
            else
            {
                requirementImage.enabled = false;
                requirementText.enabled = false;
                GetComponentInChildren<Toggle>().enabled = false;
            }
            // Calling OnChange by hand lets a toggle that is already on load its category at once,
            // since no value change fires here.
            OnChange(GetComponentInChildren<Toggle>().isOn);
        }

        private void OnChange(bool state)
        {
            // Turning a toggle off does nothing; only turning one on changes the category.
            if (state)
                GetComponentInParent<IngredientSelectionUI>()?.SwitchCategory(thisIndex);
        }

        public void UpdateText(int amount, int required)
        {
            requirementText.text = amount + "/" + required;
        }
    }
}
