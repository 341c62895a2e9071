/*
 * Builds the ability list. Each CraftingAbility found under one parent gets an element prefab
 * instantiated under another parent, bound to that ability and to a shared click callback.
 */
using System;
using UnityEngine;

namespace Synthesis.Recipes.CraftingAbilities.UI
{
    public class CraftingAbilityUI : MonoBehaviour
    {
        [SerializeField]
        private Transform craftingAbilityMonoBehaviourParent;

        [SerializeField]
        private GameObject craftingAbilityElement;

        [SerializeField]
        private Transform craftingAbilityParent;


        public void SetUI(Action callbackForElements)
        {
            // GetComponentsInChildren includes the parent itself and skips inactive objects by
            // default.
            CraftingAbility[] abilities = craftingAbilityMonoBehaviourParent.GetComponentsInChildren<CraftingAbility>();

            foreach (CraftingAbility ability in abilities)
            {
                // Old elements are never removed, so calling SetUI again adds duplicates.
                GameObject GO = Instantiate(craftingAbilityElement, craftingAbilityParent);
                GO.GetComponent<CraftingAbilityElement>().SetUI(ability, callbackForElements);

            }
        }
    }
}
