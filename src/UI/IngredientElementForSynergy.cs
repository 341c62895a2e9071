/*
 * Fills one ingredient row with the item's icon, its cost and the names of its first traits, one
 * trait per text field.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Recipes.UI
{
    public class IngredientElementForSynergy : MonoBehaviour
    {
        [SerializeField] Text itemCostField;
        [SerializeField] List<Text> traitNameFields;
        [SerializeField] Image itemIcon;

        public void SetUI(Item targetItem)
        {
            itemIcon.sprite = targetItem.Icon;
            itemCostField.text = targetItem.ItemCost.ToString();
            for (int i = 0; i < traitNameFields.Count; i++)
            {
                // Names are set as localization terms. Fields beyond the item's trait count are
                // blanked, and traits beyond the field count are not shown.
                if(targetItem.Traits.Count > i)
                {
                    traitNameFields[i].GetComponent<Localize>().Term = targetItem.Traits[i].NameKey;
                }
                else
                {
                    traitNameFields[i].text = "";
                }
            }
        }
    }
}
