using System;
using System.Collections.Generic;
using Synthesis.Traits;
using UnityEngine;

namespace Synthesis.Recipes
{
    [CreateAssetMenu(menuName = "Synthesis/Recipe")]
    public class Recipe : ScriptableObject
    {
        [Serializable]
        public class RequirementPair : RecipeRequirement.RequirementToGive
        {
        }

        [Serializable]
        public class InherentTraitOption
        {
            public Item.CraftingType RequiredCraftingType;
            [Tooltip("Ascending; reaching one gives the trait at the same index")]
            public List<int> ValueThresholds = new List<int>();
            public List<Trait> InherentResults = new List<Trait>();
        }

        [SerializeField]
        private int serializationId = -1;
        [SerializeField]
        private Item resultingItem;
        [SerializeField]
        private int itemsProduced = 1;
        [SerializeField]
        private int hoursSpent;
        [SerializeField]
        private string unlockKey = "";
        [SerializeField]
        private List<RequirementPair> requirements = new List<RequirementPair>();
        [SerializeField]
        private List<InherentTraitOption> inherentTraits = new List<InherentTraitOption>();

        public int SerializationId { get { return serializationId; } set { serializationId = value; } }
        public Item ResultingItem { get { return resultingItem; } set { resultingItem = value; } }
        public int ItemsProduced { get { return itemsProduced; } set { itemsProduced = value; } }
        public int HoursSpent { get { return hoursSpent; } set { hoursSpent = value; } }
        public string UnlockKey { get { return unlockKey; } set { unlockKey = value; } }
        public List<RequirementPair> Requirements { get { return requirements; } set { requirements = value; } }
        public List<InherentTraitOption> InherentTraits { get { return inherentTraits; } set { inherentTraits = value; } }
    }
}
