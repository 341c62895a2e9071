/*
 * Draws one inherent-trait option as a bar in the option's colour, filled by the crafted item's
 * value, with one marker per threshold. Reached thresholds are drawn in white, and the highest
 * reached one names the current trait. The next field shows the threshold that follows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Synthesis.Recipes.UI
{
    public class SynthesisItemInherentElement : MonoBehaviour
    {
        [SerializeField]
        private List<Color> BarColors;

        [SerializeField]
        private Image bar;

        [SerializeField]
        private GameObject markerPrefab;
        private List<GameObject> markerInstances = new List<GameObject>();

        [SerializeField]
        private Text currentValueField;
        [SerializeField]
        private Text nextValueField;
        [SerializeField]
        private Text currentTraitField;

        public void SetUI(Recipe.InherentTraitOption traitOption, int traitValue)
        {
            // Red, and any type not listed here, use entry 0, while Blue, Yellow and Purple use 1,
            // 2 and 3, so BarColors needs four entries.
            int colorIndex = 0;
            if (traitOption.RequiredCraftingType == Item.CraftingType.Blue) colorIndex = 1;
            if (traitOption.RequiredCraftingType == Item.CraftingType.Yellow) colorIndex = 2;
            if (traitOption.RequiredCraftingType == Item.CraftingType.Purple) colorIndex = 3;

            bar.color = BarColors[colorIndex];

            bar.fillAmount = 0;
            nextValueField.text = "0";
            currentValueField.text = traitValue.ToString();
            int currentSelectedTrait = -1;

            int DestinationTrait = 0;

            // Thresholds are read as ascending, and the last one is the bar's full value. For
            // example, with thresholds 10, 20 and 30, a value of 25 fills 25/30, about 0.83, and a
            // value of 35 is capped to a full bar.
            float maxValue = -1;
            if (traitOption.ValueThresholds.Count != 0)
            {
                maxValue = traitOption.ValueThresholds[traitOption.ValueThresholds.Count - 1];
                bar.fillAmount = Mathf.Min(traitValue, maxValue) / maxValue;
            }

            foreach (GameObject GO in markerInstances)
                Destroy(GO);
            markerInstances.Clear();

            for (int i = 0; i < traitOption.ValueThresholds.Count; ++i)
            {
                markerInstances.Add(Instantiate(markerPrefab, bar.transform));

                Vector3 localPosition = Vector3.zero;
                float barLength = bar.rectTransform.rect.xMax - bar.rectTransform.rect.xMin;
                // The offset is measured from the bar's centre. With a 300-unit bar and a maximum
                // of 30, threshold 10 sits at -150 + 10/30*300 = -50.
                localPosition.x = -barLength / 2 + traitOption.ValueThresholds[i] / maxValue * barLength;

                markerInstances[i].GetComponent<RectTransform>().localPosition = localPosition;

                // With thresholds 10, 20 and 30 and a value of 25, indices 0 and 1 pass, which
                // leaves the current trait at 1 and the destination at 2.
                if (traitOption.ValueThresholds[i] <= traitValue)
                {
                    currentSelectedTrait = i;
                    DestinationTrait = i + 1;
                    markerInstances[i].GetComponent<Image>().color = Color.white;
                }
                else
                {
                    markerInstances[i].GetComponent<Image>().color = bar.color;
                }

            }


            if (currentSelectedTrait != -1)
            {
                if (traitOption != null)
                {
                    if (traitOption.InherentResults[currentSelectedTrait] != null)
                        currentTraitField.GetComponent<Localize>().Term = traitOption.InherentResults[currentSelectedTrait].NameKey;
                    else
                        currentTraitField.text = "";
                }
                

                nextValueField.text = traitOption.ValueThresholds[currentSelectedTrait].ToString();
            }

            // The destination equals the count once every threshold is reached, and the next field
            // then keeps the last threshold set above.
            if (DestinationTrait != traitOption.ValueThresholds.Count)
            {
                nextValueField.text = traitOption.ValueThresholds[DestinationTrait].ToString();
            }

            if (currentSelectedTrait == -1)
            {
                currentTraitField.text = "";
            }
        }
    }
}
