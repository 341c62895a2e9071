/*
 * Shows a crafting result's stats: quality capped at Item.MAXQUALITY, the four colour amounts, and
 * one bar element for each inherent trait option of the recipe.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Collections.Generic;

namespace Synthesis.Recipes.UI
{
    public class SynthesisItemPreviewUI : MonoBehaviour
    {

        [SerializeField]
        private Text qualityField;
        [SerializeField]
        private Text redAmountField;
        [SerializeField]
        private Text blueAmountField;
        [SerializeField]
        private Text yellowAmountField;
        [SerializeField]
        private Text purpleAmountField;

        [SerializeField]
        private List<SynthesisItemInherentElement> itemInherentElements;

        public void SetUI(SynthesisItem synthesisItem)
        {
            // Only the displayed number is capped; the item's own Quality is left unchanged.
            qualityField.text = Mathf.Min(Item.MAXQUALITY, synthesisItem.Quality).ToString();
            redAmountField.text = synthesisItem.RedAmount.ToString();
            blueAmountField.text = synthesisItem.BlueAmount.ToString();
            yellowAmountField.text = synthesisItem.YellowAmount.ToString();
            purpleAmountField.text = synthesisItem.PurpleAmount.ToString();

            // Slots beyond the recipe's option count are hidden, and options beyond the slot count
            // are not shown.
            for (int i = 0; i < itemInherentElements.Count; ++i)
            {
                bool hasOption = i < synthesisItem.Recipe.InherentTraits.Count;
                itemInherentElements[i].gameObject.SetActive(hasOption);
                if (!hasOption)
                    continue;
                // Each option is given the amount of the single colour it requires. For example, a
                // Blue option with a BlueAmount of 12 gets 12, whatever the other colours hold.
                int colorValue = 0;
                if (synthesisItem.Recipe.InherentTraits[i].RequiredCraftingType == Item.CraftingType.Red)
                {
                    colorValue += synthesisItem.RedAmount;
                }
                if (synthesisItem.Recipe.InherentTraits[i].RequiredCraftingType == Item.CraftingType.Blue)
                {
                    colorValue += synthesisItem.BlueAmount;
                }
                if (synthesisItem.Recipe.InherentTraits[i].RequiredCraftingType == Item.CraftingType.Yellow)
                {
                    colorValue += synthesisItem.YellowAmount;
                }
                if (synthesisItem.Recipe.InherentTraits[i].RequiredCraftingType == Item.CraftingType.Purple)
                {
                    colorValue += synthesisItem.PurpleAmount;
                }
                itemInherentElements[i].SetUI(synthesisItem.Recipe.InherentTraits[i], colorValue);
            }
        } 
    }

}
