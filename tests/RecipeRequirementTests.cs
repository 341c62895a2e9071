/*
 * Tests how a recipe requirement asset, with only the named fields set, decides whether an item
 * fits. The herb has one trait listed twice and one inherent, and the sword is metal equipment
 * with an affix trait. Fields left at their defaults don't block a match, as the passing cases
 * show.
 */
using System.Collections.Generic;
using Synthesis.Recipes;
using Synthesis.Traits;
using Xunit;
using static Synthesis.Tests.Make;

namespace Synthesis.Tests
{
    public class RecipeRequirementTests
    {
        private static readonly Trait trait = Asset<Trait>();
        private readonly Item herb = Asset<Item>(new { nameKey = "item.herb_red", materialTypes = Item.MaterialType.Plant, materialType2s = Item.MaterialType2.Herb, traits = new List<Trait> { trait, trait }, inherentTraits = new List<Trait> { trait } });
        private readonly Equipment sword = Asset<Equipment>(new { nameKey = "item.sword", materialTypes = Item.MaterialType.Metal, category = Equipment.EquipmentCategory.Weapon, affixTrait = trait });

        private static RecipeRequirement Requirement(object fields)
        {
            return Asset<RecipeRequirement>(fields);
        }

        [Fact]
        public void MatchesMaterialTypesAndEquipmentCategory()
        {
            // Flag requirements pass on any overlap: Plant | Water accepts a Plant herb, while
            // Water alone does not.
            Assert.True(Requirement(new { materialTypeRequirement = Item.MaterialType.Plant | Item.MaterialType.Water }).Matches(herb));
            Assert.False(Requirement(new { materialTypeRequirement = Item.MaterialType.Water }).Matches(herb));
            Assert.True(Requirement(new { materialType2Requirement = Item.MaterialType2.Herb }).Matches(herb));
            Assert.False(Requirement(new { materialType2Requirement = Item.MaterialType2.Gem }).Matches(herb));
            Assert.True(Requirement(new { equipmentCategoryRequirement = Equipment.EquipmentCategory.Weapon | Equipment.EquipmentCategory.Armor }).Matches(sword));
            Assert.False(Requirement(new { equipmentCategoryRequirement = Equipment.EquipmentCategory.Armor }).Matches(sword));
            // A category requirement rejects an item that is not equipment, even though Weapon
            // accepts the sword.
            Assert.False(Requirement(new { equipmentCategoryRequirement = Equipment.EquipmentCategory.Weapon }).Matches(herb));
        }

        [Fact]
        public void MatchesNamesCountsAndAffix()
        {
            // Without exact, "item.herb" matches the key "item.herb_red"; with exact, the whole
            // key must be equal.
            Assert.True(Requirement(new { RequiredName = "item.herb" }).Matches(herb));
            Assert.False(Requirement(new { RequiredName = "item.herb", exact = true }).Matches(herb));
            Assert.True(Requirement(new { RequiredName = "item.herb_red", exact = true }).Matches(herb));
            Assert.False(Requirement(new { MinimumInherents = 2 }).Matches(herb));
            Assert.False(Requirement(new { MaximumInherents = 0 }).Matches(herb));
            // The trait listed twice counts as two, so MinimumTraits 3 and MaximumTraits 1 both
            // reject the herb.
            Assert.False(Requirement(new { MinimumTraits = 3 }).Matches(herb));
            Assert.False(Requirement(new { MaximumTraits = 1 }).Matches(herb));
            Assert.False(Requirement(new { HasAffixTrait = true }).Matches(herb));
            Assert.True(Requirement(new { HasAffixTrait = true }).Matches(sword));
        }

        [Fact]
        public void ReturnOnlyMatchesAndDescriptionKey()
        {
            RecipeRequirement metal = Requirement(new { descriptionKey = "requirement.metal", materialTypeRequirement = Item.MaterialType.Metal });
            // Only items that match are returned, in their original order.
            Assert.Equal(new Item[] { sword }, metal.ReturnOnlyMatches(new List<Item> { herb, sword }));
            Assert.Equal("requirement.metal", metal.DescriptionKey);
            // For an exact name requirement, DescriptionKey returns the required name instead of
            // the set descriptionKey.
            Assert.Equal("item.sword", Requirement(new { descriptionKey = "requirement.sword", RequiredName = "item.sword", exact = true }).DescriptionKey);
        }
    }
}
