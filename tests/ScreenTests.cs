/*
 * Drives the example game through its text interface. Each Game.Command call takes a verb and an
 * element number and returns the next rendered frame, which the tests match with regular
 * expressions. The flow runs from the recipe list to ingredient choice per requirement, then the
 * synergy screen with its item points and abilities, then trait selection, then the result screen.
 * Console output is captured for what the game logs rather than draws. Some tests restart on a
 * copy of the shipped data with one text swapped, to see how a data change shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AdventureParty;
using Inventory;
using Synthesis.Example;
using Xunit;

namespace Synthesis.Tests
{
    /// <summary>
    /// The screens' jobs, run as a user runs the example: its data, its scene, its commands.
    /// </summary>
    public class ScreenTests
    {
        private readonly StringWriter log = new StringWriter();
        private Game game;
        /// <summary>
        /// The latest frame. Start, Do and Key overwrite it with each reply, so patterns search the
        /// current screen.
        /// </summary>
        private string screen;

        public ScreenTests()
        {
            Console.SetOut(log);
            Start();
        }

        /// <summary>
        /// Starts the game on the shipped data, or on a copy of it with one text replaced.
        /// </summary>
        private void Start(string shipped = null, string own = null)
        {
            string data = Game.ShippedData;
            if (shipped != null)
                File.WriteAllText(data = Path.GetTempFileName(), File.ReadAllText(Game.ShippedData).Replace(shipped, own));
            game = new Game(data);
            screen = game.Frame();
        }

        /// <summary>
        /// Runs the command on the first numbered element whose line matches the pattern.
        /// </summary>
        private string Do(string verb, string pattern, string typed = null)
        {
            // Clickable elements are drawn as "[n] text". The first element matching the pattern
            // wins, and its number is group 1.
            Match match = Regex.Match(screen, @"\[(\d+)\] " + pattern);
            Assert.True(match.Success, pattern + " is not on the screen:\n" + screen);
            return screen = game.Command(verb + " " + match.Groups[1].Value + (typed == null ? "" : " " + typed));
        }

        private string Key(string name)
        {
            return screen = game.Command("key " + name);
        }

        private string Section(string name)
        {
            // IndexOf gives -1 when the name is absent, and Substring then throws, so a missing
            // section fails the test.
            return screen.Substring(screen.IndexOf(name));
        }

        /// <summary>
        /// Fills both Healing Salve requirements to reach the synergy screen. The first requirement
        /// gets the first medicinal herb plus the given herb, and the second gets clean water after
        /// the 0/1 toggle.
        /// </summary>
        private void OpenSynergy(string secondHerb)
        {
            Do("click", "Recipe: Healing Salve");
            Do("click", "Ingredient: Medicinal Herb");
            Do("click", secondHerb);
            Do("click", "Toggle: 0/1");
            Do("click", "Ingredient: Clean Water");
        }

        [Fact]
        public void RecipeListShowsTheUnlockedRecipesOfTheChosenCategory()
        {
            Assert.Matches(@"\[1\] Category: Medicine \(on\)\s+\[2\] Category: Bombs \(off\)\s+\[3\] Recipe: Healing Salve\s+Quantity: x0\s+CraftableIcon\n", screen);
            Assert.DoesNotContain("Elixir", screen);

            Do("click", "Category: Bombs");
            Assert.Matches(@"Category: Medicine \(off\)\s+\[2\] Category: Bombs \(on\)\s+\[3\] Recipe: Craft Bomb\s+Quantity: x0\s+CannotCraftIcon\n", screen);
            Assert.DoesNotContain("Healing Salve", screen);
        }

        [Fact]
        public void PointingAtARecipeShowsItInTheViewer()
        {
            Do("click", "Category: Bombs");
            Do("hover", "Recipe: Craft Bomb");
            // Hovering fills the viewer. The fuel requirement needing two carries the not-enough
            // icon, and the metal one that ends the frame has none.
            Assert.Matches(@"RecipeViewer\s+Quantity: x1\s+Result\s+Name: Craft Bomb\s+Quality: 0\s+Cost: 15", screen);
            Assert.Matches(@"Requirement: \(Fuel\)\s+Icon\s+Quantity: x2\s+notEnoughIngredientIcon\s+Requirement: \(Metal\)\s+Icon\s+Quantity: x1\n$", screen);
        }

        [Fact]
        public void ChoosingIngredientsPerRequirementUpToTheQuantity()
        {
            Do("click", "Recipe: Healing Salve");
            // The first requirement's toggle starts on, so only herbs are offered and water waits
            // for the second toggle.
            Assert.Matches(@"Toggle: 0/2 \(on\)[^$]*Toggle: 0/1 \(off\)", screen);
            Assert.Equal(3, Regex.Matches(screen, @"Ingredient: (Medicinal|Red) Herb").Count);
            Assert.DoesNotContain("Clean Water", screen);

            Do("click", "Ingredient: Medicinal Herb");
            Assert.Matches(@"Toggle: 1/2[^$]*Ingredient: Medicinal Herb\s+Quality: 40\s+selectedIcon", screen);
            Do("click", "Ingredient: Medicinal Herb");
            Assert.Contains("Toggle: 0/2", screen);
            Assert.DoesNotContain("selectedIcon", screen);

            Do("click", "Ingredient: Medicinal Herb");
            Do("click", "Ingredient: Red Herb");
            // The requirement is already full at 2/2, so this third pick is not taken and two
            // items stay marked.
            Do("click", @"Ingredient: Medicinal Herb\s+Quality: 60");
            Assert.Contains("Toggle: 2/2", screen);
            Assert.Equal(2, Regex.Matches(screen, "selectedIcon").Count);

            Do("click", "Toggle: 0/1");
            Assert.Equal(2, Regex.Matches(screen, @"Ingredient: Clean Water").Count);
            // The text above the category list holds the ingredient choices; after the switch, it
            // has no herbs.
            Assert.DoesNotContain("Herb", screen.Substring(0, screen.IndexOf("Category:")));
            Do("click", "Ingredient: Clean Water");
            Assert.Contains("CraftingSynergy", screen);

            Start();
            Do("click", "Category: Bombs");
            Do("click", "Recipe: Craft Bomb");
            Do("click", "Toggle: 0/1");
            Assert.Contains("Ingredient: Iron Ore", screen);
            Assert.DoesNotContain("Bronze Sword", screen);

            // Gives items with the material text "Fuel" the Metal type as well, so one ingredient
            // can meet both bomb requirements.
            Start(@"""Fuel"", ""materialType2s""", @"""Fuel, Metal"", ""materialType2s""");
            Do("click", "Category: Bombs");
            Do("click", "Recipe: Craft Bomb");
            Do("click", "Ingredient: Gunpowder");
            Do("click", "Toggle: 0/1");
            // If an ingredient already chosen for fuel is picked under metal, both requirements
            // drop to zero and nothing stays marked.
            Do("click", "Ingredient: Gunpowder");
            Assert.Matches(@"Toggle: 0/2[^$]*Toggle: 0/1", screen);
            Assert.DoesNotContain("selectedIcon", screen);
        }

        [Fact]
        public void SearchFiltersByItemOrTraitNameKeyOrText()
        {
            Do("click", "Recipe: Healing Salve");
            // Matching ignores case, since RED finds Red Herb.
            Do("type", @"Search: \[\]", "RED");
            Assert.Matches(@"Search: \[RED\]\s+Preview", screen);
            Assert.Contains("Red Herb", screen);
            Assert.DoesNotContain("Medicinal Herb", screen);

            Do("type", "Search:", "Quality Up");
            Assert.Matches(@"Ingredient: Medicinal Herb\s+Quality: 60\n", screen);
            Assert.DoesNotContain("Red Herb", screen);

            Do("type", "Search:", "trait.fire");
            Assert.Matches(@"Ingredient: Medicinal Herb\s+Quality: 40\n", screen);
            Assert.DoesNotContain("Quality: 60", screen);
        }

        [Fact]
        public void PointingAtAnIngredientShowsItAndPreviewsTheSynthesis()
        {
            Do("click", "Recipe: Healing Salve");
            Do("hover", "Ingredient: Medicinal Herb");
            Assert.Matches(@"Detail\s+Name: Medicinal Herb\s+Quality: 40\s+Cost: 10\s+CraftingValue: 3\s+Colors: Red, Blue\s+\[\d+\] Trait: Fire Power\s+\[\d+\] Inherent: Healing", screen);
            // The herb alone adds its crafting value 3 to each of its colours, red and blue. A 30%
            // bar fits 3 against the last red threshold 10 in the entry removed below, and the
            // next threshold above 3 is 5.
            Assert.Matches(@"Quality: 40\s+Red: 3\s+Blue: 3\s+Yellow: 0\s+Purple: 0\s+InherentTrait\s+Bar 30%\s+Marker\s+Marker\s+Current: 3\s+Next: 5\s+InherentTrait\s+Bar 38%", screen);

            Do("click", "Ingredient: Medicinal Herb");
            Do("hover", "Ingredient: Red Herb");
            // The hovered red herb adds 5 red and 5 purple. Red 8 passes threshold 5, so Healing
            // shows, the bar reads 8/10 = 80% and the next threshold is 10.
            Assert.Matches(@"Quality: 37\s+Red: 8\s+Blue: 3\s+Yellow: 0\s+Purple: 5\s+InherentTrait\s+Bar 80%\s+Marker\s+Marker\s+Current: 8\s+Next: 10\s+Trait: Healing", screen);

            // Removing the red inherent option puts the remaining option's bar first, with no
            // second bar.
            Start(@"{ ""RequiredCraftingType"": ""Red"", ""ValueThresholds"": [5, 10], ""InherentResults"": [""Heal"", ""GreatHeal""] },", "");
            Do("click", "Recipe: Healing Salve");
            Do("hover", "Ingredient: Medicinal Herb");
            Assert.Matches(@"Purple: 0\s+InherentTrait\s+Bar 38%\s+Marker\s+Marker\s+Current: 3\s+Next: 4\s+Detail", screen);
        }

        [Fact]
        public void SynergyCountsIngredientsWithinTheItemPointsAndFailsBeyondThem()
        {
            // Each synergy pick's item cost comes out of 25 points.
            OpenSynergy(@"Ingredient: Medicinal Herb\s+Quality: 60");
            Do("click", @"Ingredient\s+ItemCost: 10");
            Assert.Matches(@"ItemCost: IC: 15/25[^$]*Preview\s+Quality: 40\s+Red: 3\s+Blue: 3", Section("CraftingSynergy"));
            Do("click", @"Ingredient\s+ItemCost: 12");
            // Cost 12 leaves 25 - 10 - 12 = 3 points.
            Assert.Matches(@"ItemCost: IC: 3/25[^$]*Preview\s+Quality: 50\s+Red: 7\s+Blue: 3", Section("CraftingSynergy"));
            Do("click", @"Ingredient\s+ItemCost: 7");
            // Cost 7 exceeds the 3 points left. Points and colours stay, but the failure joins the
            // quality divisor, so 50 × 2 / 3 gives 33.
            Assert.Matches(@"ItemCost: IC: 3/25[^$]*Preview\s+Quality: 33\s+Red: 7\s+Blue: 3", Section("CraftingSynergy"));
        }

        [Fact]
        public void AnAbilityAppliesOnceOnlyWhenItsCostsAreMet()
        {
            OpenSynergy(@"Ingredient: Medicinal Herb\s+Quality: 60");
            Do("click", @"Ingredient\s+ItemCost: 10");
            Do("click", @"Ingredient\s+ItemCost: 12");

            Do("click", "Ability: Purple Split");
            // With no purple yet, Purple Split's cost of 2 is unmet, so it keeps its number and
            // gets no mark.
            Assert.Matches(@"\[\d+\] Ability: Purple Split\s+Description: [^\n]*\s+Cost: Purple 2\n\s+\[", screen);
            Do("click", "Ability: Purple Infusion");
            // Purple Infusion pays red 3 (7 to 4) and raises purple to 4.
            Assert.Matches(@"Red: 4\s+Blue: 3\s+Yellow: 0\s+Purple: 4", Section("CraftingSynergy"));
            // The applied ability loses its number, so it can't be clicked again.
            Assert.Matches(@"\n\s+Ability: Purple Infusion\s+Description: [^\n]*\s+Cost: Red 3\s+selectedIcon", screen);
            Do("click", "Ability: Purple Split");
            // Purple Split now pays purple 2 (4 to 2) and adds 2 to each other colour.
            Assert.Matches(@"Red: 6\s+Blue: 5\s+Yellow: 2\s+Purple: 2", Section("CraftingSynergy"));
        }

        [Fact]
        public void InheritAbilityMakesAnIngredientsInherentTraitTheInheritedOne()
        {
            OpenSynergy("Ingredient: Red Herb");
            Do("click", @"Ingredient\s+ItemCost: 10");
            Do("click", @"Ingredient\s+ItemCost: 8");
            Do("click", @"Ingredient\s+ItemCost: 7");
            Do("click", "Ability: Inherit");
            Assert.Matches(@"ExtraIngredientSelection\s+\[\d+\] Search: \[Search...\]", screen);
            Assert.Equal(5, Regex.Matches(Section("ExtraIngredientSelection"), @"\] Ingredient:").Count);

            // The picker's search matches inherent name keys, leaving Iron Ore and Bronze Sword.
            Do("type", @"Search: \[Search...\]", "inherent.sharp");
            Assert.Matches(@"Search: \[inherent.sharp\]\s+\[\d+\] Ingredient: Iron Ore\s+Quality: 55\s+\[\d+\] Ingredient: Bronze Sword", screen);
            Do("hover", "Ingredient: Iron Ore");
            Assert.Matches(@"Detail\s+Name: Iron Ore[^$]*Inherent: Sharp", Section("ExtraIngredientSelection"));

            Do("click", "Ingredient: Iron Ore");
            Assert.DoesNotContain("ExtraIngredientSelection", screen);
            // Clicking the inherited trait takes it off the screen, and the log records it in name
            // (type) form.
            Do("click", "Inherent: Sharp");
            Assert.DoesNotContain("Sharp", screen);
            Assert.Contains("Sharp (Synthesis.Traits.Trait)", log.ToString());

            Key("Return");
            Assert.Matches(@"TraitSelection[^$]*\] Trait: Sharp", screen);
        }

        [Fact]
        public void TraitScreenCombinesTraitsAndPreviewsTheMadeItem()
        {
            OpenSynergy("Ingredient: Red Herb");
            Do("click", @"Ingredient\s+ItemCost: 10");
            // After a single synergy pick, Return does not open trait selection.
            Key("Return");
            Assert.DoesNotContain("TraitSelection", screen);
            Do("click", @"Ingredient\s+ItemCost: 8");
            Do("click", @"Ingredient\s+ItemCost: 7");
            Key("Return");
            // The result preview lists only the inherent trait until a trait is chosen.
            Assert.Matches(@"TraitSelection\s+\[\d+\] Trait: Steam Power\s+\[\d+\] Trait: Lightweight\s+Result\s+Name: Healing Salve\s+Quality: 41\s+Cost: 10\s+CraftingValue: 2\s+Colors: Red, Blue\s+\[\d+\] Inherent: Healing\n", Section("TraitSelection"));

            Do("hover", "Trait: Steam Power");
            Assert.Contains("Description: Fire and frost together: scalding steam.", screen);
            Do("click", "Trait: Steam Power");
            Assert.Matches(@"Result[^$]*\] Trait: Steam Power\s+\[\d+\] Inherent: Healing", Section("TraitSelection"));
            // A second click takes the chosen trait off the result again.
            Do("click", "Trait: Steam Power");
            Assert.Matches(@"Result[^$]*Colors: Red, Blue\s+\[\d+\] Inherent: Healing", Section("TraitSelection"));
        }

        [Fact]
        public void FinishingTakesTheIngredientsMakesTheItemsAndAnyKeyReloads()
        {
            // PlayerParty.Instance is static and shared across tests, so the starting hours are
            // read first.
            int hours = PlayerParty.Instance.HoursPassed;
            OpenSynergy(@"Ingredient: Medicinal Herb\s+Quality: 60");
            Do("click", @"Ingredient\s+ItemCost: 10");
            Do("click", @"Ingredient\s+ItemCost: 12");
            Do("click", "Ability: Extra Batch");
            Do("click", @"Ingredient\s+ItemCost: 7");
            Key("Return");
            Do("click", "Trait: Fire Power");
            Key("Return");

            Assert.Equal(hours + 3, PlayerParty.Instance.HoursPassed);
            Assert.Contains("The party rests for 3 hours", log.ToString());
            // Three result entries, each with the chosen Fire Power trait.
            Assert.Equal(3, Regex.Matches(screen, @"FinalResult\s+Item\s+Name: Healing Salve\s+Quality: 48\s+Cost: 10\s+CraftingValue: 2\s+Colors: Red, Blue\s+\[\d+\] Trait: Fire Power\s+\[\d+\] Inherent: Healing").Count);

            // The chosen ingredients are removed and the three salves are appended at the end.
            Assert.Equal(new[] { "RedHerb", "WaterB", "Gunpowder", "Ore", "Sword", "Salve", "Salve", "Salve" }, InventoryObject.Instance.ItemsInInventory.Select(item => item.name));
            // Any key reloads the recipe list. It now counts 3 salves, and the recipe is marked
            // not craftable.
            Key("Space");
            Assert.Matches(@"Recipe: Healing Salve\s+Quantity: x3\s+CannotCraftIcon", screen);
            Do("click", "Recipe: Healing Salve");
            Assert.Equal("Red Herb", Regex.Match(screen, @"\] Ingredient: ([^\n]*Herb)").Groups[1].Value);
            Assert.Single(Regex.Matches(screen, @"\] Ingredient: [^\n]*Herb"));
        }
    }
}
