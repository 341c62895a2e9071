/*
 * Checks crafting abilities, built by Make.Component with their serialized fields set, against one
 * synthesis item. The item starts at red 5, blue 4, yellow 3, purple 6 and quality 40. xUnit
 * builds a new class instance for each test, so every test starts from those values. The steps
 * inside a test change the same item in turn.
 */
using Synthesis.Recipes;
using Synthesis.Recipes.CraftingAbilities;
using Xunit;
using static Synthesis.Tests.Make;

namespace Synthesis.Tests
{
    public class CraftingAbilityTests
    {
        private readonly SynthesisItem item = new SynthesisItem { RedAmount = 5, BlueAmount = 4, YellowAmount = 3, PurpleAmount = 6, Quality = 40 };

        [Fact]
        public void CheckCraftingAbilityNeedsEveryColourCost()
        {
            // A cost equal to the amount held is enough. Blue 5 against 4 and yellow 4 against 3
            // both fail.
            Assert.True(Component<AddOtherColor>(new { redCost = 5, purpleCost = 6 }).CheckCraftingAbility(item, null));
            Assert.False(Component<AddOtherColor>(new { redCost = 5, blueCost = 5 }).CheckCraftingAbility(item, null));
            Assert.False(Component<AddOtherColor>(new { yellowCost = 4 }).CheckCraftingAbility(item, null));
        }

        [Fact]
        public void ColourAbilitiesPayTheirCostsAndMoveColours()
        {
            Component<AddOtherColor>(new { redCost = 2, blueBoost = 1, purpleBoost = 3 }).ApplyCraftingAbility(item, null);
            Assert.Equal(new[] { 3, 5, 3, 9 }, new[] { item.RedAmount, item.BlueAmount, item.YellowAmount, item.PurpleAmount });

            // Purple 9 drops by the cost 4 to 5, and red 3, blue 5 and yellow 3 each rise by that
            // same 4.
            Component<ConvertPurpleToOthers>(new { purpleCost = 4 }).ApplyCraftingAbility(item, null);
            Assert.Equal(new[] { 7, 9, 7, 5 }, new[] { item.RedAmount, item.BlueAmount, item.YellowAmount, item.PurpleAmount });
        }

        [Fact]
        public void QuantityCostCraftingValueAndQualityAbilities()
        {
            Component<AdditionalQuantity>(new { blueCost = 4, bonusQuanity = 2 }).ApplyCraftingAbility(item, null);
            Component<CostReduction>(new { amount = 3 }).ApplyCraftingAbility(item, null);
            // The asserted values fit (start plus flat) times multiplier: quality (40 + 10) × 1.2
            // = 60, crafting value bonus 2 × 1.5 = 3.
            Component<IncreaseCraftingValue>(new { flatCraftingValue = 2, multiplierCraftingValue = 1.5f }).ApplyCraftingAbility(item, null);
            Component<IncreaseQuality>(new { yellowCost = 3, flatQualityIncrease = 10, multiplierQualityIncrease = 1.2f }).ApplyCraftingAbility(item, null);

            Assert.Equal(2, item.BonusItems);
            Assert.Equal(0, item.BlueAmount);
            Assert.Equal(3, item.Cost);
            Assert.Equal(3, item.CraftingValueBonus);
            Assert.Equal(60, item.Quality);
            Assert.Equal(0, item.YellowAmount);
        }
    }
}
