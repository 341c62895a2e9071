/*
 * One clickable row for a crafting ability. SetUI fills in the localized name and description, the
 * cost text and color, and finds the CraftingSynergyUI above it. A click checks the ability
 * against that UI's current item; if the check passes, it applies the ability, disables the button
 * and shows the selected icon.
 */
using Synthesis.Recipes.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Synthesis.Recipes.CraftingAbilities.UI
{
    public class CraftingAbilityElement : MonoBehaviour
    {
        [SerializeField]
        private Text nameField;
        [SerializeField]
        private Text descriptionField;
        [SerializeField]
        private Text costField;

        [SerializeField]
        private Button button;


        private CraftingAbility ability;
        private CraftingSynergyUI synergyUI;

        [SerializeField]
        private Image selectedIcon;

        private bool toggle = false;

        public void SetUI(CraftingAbility craftingAbility, Action additionalOnClickEvents)
        {
            ability = craftingAbility;

            nameField.GetComponent<Localize>().Term = craftingAbility.NameKey;
            descriptionField.GetComponent<Localize>().Term = craftingAbility.DescriptionKey;

            costField.text = craftingAbility.CostText;
            costField.color = craftingAbility.CostColor;

            // The element must sit under a CraftingSynergyUI. Otherwise this stays null, and
            // reading CurrentItem on click throws.
            synergyUI = GetComponentInParent<CraftingSynergyUI>();

            // Listeners are added, not replaced, so calling SetUI twice on the same element
            // registers both handlers twice.
            button.onClick.AddListener(OnClick);
            // This runs on every click, whether or not the ability's check passed.
            button.onClick.AddListener(() => { additionalOnClickEvents?.Invoke(); });
        }

        private void OnClick()
        {
            ApplyAbility();
        }

        private void ApplyAbility()
        {
            if (ability.CheckCraftingAbility(synergyUI.CurrentItem, synergyUI))
            {
                ability.ApplyCraftingAbility(synergyUI.CurrentItem, synergyUI);

                // Disabling the Button stops this element from applying its ability again.
                button.enabled = false;
                selectedIcon.enabled = true;
            }
        }
    }
}
