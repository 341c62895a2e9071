using System.Collections.Generic;
using I2.Loc;
using Synthesis.Recipes.UI;
using Synthesis.Traits;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory.UI
{
    public class ItemDetailUI : MonoBehaviour
    {
        [SerializeField]
        private Text nameField;
        [SerializeField]
        private Text qualityField;
        [SerializeField]
        private Text costField;
        [SerializeField]
        private Text craftingValueField;
        [SerializeField]
        private Text colorsField;
        [SerializeField]
        private List<TraitUIElement> traitElements;
        [Tooltip("Marked Inherent")]
        [SerializeField]
        private List<TraitUIElement> inherentTraitElements;

        public void SetUI(Item item)
        {
            if (item == null)
            {
                nameField.text = qualityField.text = costField.text = craftingValueField.text = colorsField.text = "";
            }
            else
            {
                nameField.GetComponent<Localize>().Term = item.NameKey;
                qualityField.text = item.Quality.ToString();
                costField.text = item.ItemCost.ToString();
                craftingValueField.text = item.CraftingValue.ToString();
                colorsField.text = item.CraftingTypes.ToString();
            }
            SetTraits(traitElements, item?.Traits);
            SetTraits(inherentTraitElements, item?.InherentTraits);
        }

        private void SetTraits(List<TraitUIElement> elements, List<Trait> traits)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                bool shown = traits != null && i < traits.Count;
                elements[i].gameObject.SetActive(shown);
                if (shown)
                    elements[i].SetUI(traits[i]);
            }
        }
    }
}
