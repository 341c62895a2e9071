/*
 * Shows an item's NameKey as plain text and its icon in an image.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Synthesis.Recipes.UI
{
    public class IngredientDetailUI : MonoBehaviour
    {
        [SerializeField] Text nameField;
        [SerializeField] Image icon;

        public void SetUI(Item target)
        {
            nameField.text = target.NameKey;
            icon.sprite = target.Icon;
        }
    }
}
