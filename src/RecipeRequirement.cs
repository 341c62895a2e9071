/*
 * Defines a filter asset that decides whether an inventory item may fill a recipe slot. It checks
 * material and equipment bit masks, the item's name, and its counts of inherent and other traits.
 * ReturnOnlyMatches applies Matches to a list and keeps the passing items in their original order.
 */
using Inventory;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Synthesis.Recipes
{
    [CreateAssetMenu(menuName = "Synthesis/RecipeRequirement")]
    [System.Serializable]
    public class RecipeRequirement : ScriptableObject
    {
        /// <summary>
        /// Pairs a requirement asset with how many matching items it needs.
        /// </summary>
        [System.Serializable]
        public class RequirementToGive
        {
            public RecipeRequirement Requirement;
            public int Quantity;
        }
        /// <summary>
        /// With exact set and a non-empty RequiredName, the required name itself is shown in place
        /// of the stored description key.
        /// </summary>
        public string DescriptionKey { get { if (RequiredName != "" && exact) return RequiredName; else return descriptionKey; } }
        /// <summary>
        /// FormerlySerializedAs lets data saved under the name DescriptionKey load into this
        /// private field.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("DescriptionKey")]
        private string descriptionKey;
        public Sprite icon;
        public bool exact;
        [BitMask(typeof(Item.MaterialType))]
        public Item.MaterialType materialTypeRequirement;
        [BitMask(typeof(Item.MaterialType2))]
        public Item.MaterialType2 materialType2Requirement;
        [BitMask(typeof(Equipment.EquipmentCategory))]
        public Equipment.EquipmentCategory equipmentCategoryRequirement;
        public string RequiredName = "";
        public int MinimumInherents = 0;
        public int MaximumInherents = 4;
        public int MinimumTraits = 0;
        public int MaximumTraits = 3;
        public bool HasAffixTrait = false;

        /// <summary>
        /// Every test must pass. A zero mask disables its test; otherwise the item needs at least
        /// one bit in common with it. An empty RequiredName accepts any name, and a non-empty one
        /// must occur in the NameKey; exact additionally demands equality. Trait bounds are
        /// inclusive, so with MaximumTraits 3 an item with 4 traits fails. A non-zero equipment
        /// mask rejects any item that is not Equipment.
        /// </summary>
        public bool Matches(Item item)
        {
            bool exactOrInexact = RequiredName == "" || item.NameKey.Contains(RequiredName);
            return true
                && (materialTypeRequirement == 0 || (materialTypeRequirement & item.MaterialTypes) != 0) 
                && (materialType2Requirement == 0 || (materialType2Requirement & item.MaterialType2s) != 0) 
                && exactOrInexact
                && (!exact || RequiredName == item.NameKey)
                && !(MinimumInherents > item.InherentTraits.Count)
                && !(MaximumInherents < item.InherentTraits.Count)
                && !(MinimumTraits > item.Traits.Count)
                && !(MaximumTraits < item.Traits.Count)
                && (!HasAffixTrait || item.AffixTrait != null)
                && (equipmentCategoryRequirement == 0 || (item is Equipment equipment && (equipmentCategoryRequirement & equipment.Category) != 0));
        }

        public List<Item> ReturnOnlyMatches(List<Item> items)
        {
            List<Item> toReturn = new List<Item>();
            foreach (Item item in items)
            {
                if (Matches(item))
                    toReturn.Add(item);
            }
            return toReturn;
        }
    }
}
