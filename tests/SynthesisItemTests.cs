/*
 * Tests the synthesis item's running totals and how it builds a finished item from them. Colour
 * amounts grow by each counted ingredient's crafting value in each of its colours. Quality is the
 * sum of counted qualities divided by all picks, failures included. The recipe's inherent options
 * turn colour amounts into traits by threshold.
 */
using System.Collections.Generic;
using Synthesis.Recipes;
using Synthesis.Traits;
using Xunit;
using static Synthesis.Tests.Make;

namespace Synthesis.Tests
{
    public class SynthesisItemTests
    {
        private static readonly Trait heal = Asset<Trait>();
        private static readonly Trait greatHeal = Asset<Trait>();
        private readonly Item red = Asset<Item>(new { quality = 40, craftingValue = 3, craftingTypes = Item.CraftingType.Red | Item.CraftingType.Blue });
        private readonly Item yellow = Asset<Item>(new { quality = 61, craftingValue = 5, craftingTypes = Item.CraftingType.Yellow | Item.CraftingType.Purple });
        private readonly Recipe recipe = Asset<Recipe>(new
        {
            resultingItem = Asset<Item>(new { itemCost = 10, craftingValue = 2, traits = new List<Trait> { heal } }),
            inherentTraits = new List<Recipe.InherentTraitOption>
            {
                new Recipe.InherentTraitOption { RequiredCraftingType = Item.CraftingType.Red, ValueThresholds = new List<int> { 2, 3, 9 }, InherentResults = new List<Trait> { heal, greatHeal, heal } },
                new Recipe.InherentTraitOption { RequiredCraftingType = Item.CraftingType.Yellow, ValueThresholds = new List<int> { 5 }, InherentResults = new List<Trait> { null } },
                new Recipe.InherentTraitOption { RequiredCraftingType = Item.CraftingType.Purple, ValueThresholds = new List<int> { 6 }, InherentResults = new List<Trait> { heal } },
            },
        });

        [Fact]
        public void CalculateSumsColoursAndAveragesQualityWithAPreviewItem()
        {
            SynthesisItem item = new SynthesisItem();
            item.Ingredients.Add(red);
            item.FailedIngredients.Add(red);
            item.Calculate(yellow);

            // The failed red joins the divisor only and the preview adds its 61: (40 + 61) / 3 =
            // 33. Red gives 3 to red and blue, and the preview gives 5 to yellow and purple.
            Assert.Equal((40 + 61) / 3, item.Quality);
            Assert.Equal(new[] { 3, 3, 5, 5 }, new[] { item.RedAmount, item.BlueAmount, item.YellowAmount, item.PurpleAmount });
            // The preview counts in the totals but is not added to Ingredients.
            Assert.Single(item.Ingredients);
        }

        [Fact]
        public void NewIngredientsAndFailuresKeepTheQualityAverage()
        {
            SynthesisItem item = new SynthesisItem();
            item.CalcOnlyNewItem(red);
            item.CalcOnlyNewItem(yellow);
            Assert.Equal(50, item.Quality);
            Assert.Equal(3, item.RedAmount);

            item.CalcOnlyNewFailure(red);
            // The failure leaves the colours alone and divides the same sum of 101 by 3, giving
            // 33.
            Assert.Equal(33, item.Quality);
            Assert.Equal(3, item.RedAmount);
            Assert.Equal(new[] { red }, item.FailedIngredients);

            item.CalcOnlyNewItem(red);
            // (40 + 61 + 40) / 4 = 35, with the failure still in the divisor.
            Assert.Equal((40 + 61 + 40) / 4, item.Quality);
        }

        [Fact]
        public void MakeAResultItemTakesTheReachedThresholdsCapsQualityAndFloorsCost()
        {
            SynthesisItem item = new SynthesisItem { Recipe = recipe, RedAmount = 8, YellowAmount = 5, PurpleAmount = 5, Quality = Item.MAXQUALITY + 5, Cost = 12, CraftingValueBonus = 3 };
            Item made = item.MakeAResultItem(null);

            // Red 8 passes 2 and 3 but not 9, so the last result passed is used. Yellow's result
            // is null and is left out, and purple 5 falls short of 6.
            Assert.Equal(new[] { greatHeal }, made.InherentTraits);
            Assert.Empty(made.Traits);
            Assert.Equal(Item.MAXQUALITY, made.Quality);
            // Cost 10 - 12 floors at 0, and crafting value is 2 + 3 = 5. The template keeps its
            // trait and cost 10.
            Assert.Equal(0, made.ItemCost);
            Assert.Equal(5, made.CraftingValue);
            Assert.Equal(new[] { heal }, recipe.ResultingItem.Traits);
            Assert.Equal(10, recipe.ResultingItem.ItemCost);
        }

        [Fact]
        public void MakeAResultItemAppliesIngredientAndSynthesisTimeTraits()
        {
            Trait qualityUp = Asset<QualityBoostTrait>(new { qualityBoost = 15 });
            Trait craftingUp = Asset<CraftingValueBoostTrait>(new { craftingValueBoost = 4 });
            SynthesisItem item = new SynthesisItem { Recipe = recipe, Quality = 30, Cost = 3 };
            item.Ingredients.Add(Asset<Item>(new { traits = new List<Trait> { qualityUp, craftingUp } }));

            Item made = item.MakeAResultItem(new List<Trait> { craftingUp });

            // The ingredient's quality boost applies even though it wasn't chosen: 30 + 15 = 45.
            // The crafting boost counts once, 2 + 4 = 6, and cost is 10 - 3 = 7.
            Assert.Equal(45, made.Quality);
            Assert.Equal(6, made.CraftingValue);
            Assert.Equal(7, made.ItemCost);
            Assert.Equal(new[] { craftingUp }, made.Traits);
        }
    }
}
