/*
 * Accumulates the state of an item being synthesized: the chosen ingredients, ingredients that
 * failed to be used, summed red, blue, yellow and purple crafting values, and an integer average
 * quality. Calculate rebuilds these stats from scratch. CalcOnlyNewItem and CalcOnlyNewFailure
 * update them one ingredient at a time and rely on the stored quality remainder to keep the
 * average exact. MakeAResultItem turns the accumulated stats into a new Item cloned from the
 * recipe's resulting item.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Synthesis.Traits;
namespace Synthesis.Recipes
{
    public class SynthesisItem
    {
        List<Item> ingredients = new List<Item>();
        List<Item> failedIngredients = new List<Item>();
        private Recipe recipe;
        private int redAmount;
        private int blueAmount;
        private int yellowAmount;
        private int purpleAmount;
        private int quality;
        private int cost;
        private int craftingValueBonus;
        private Trait inheritedTrait;
        private int bonusItems;
        private int qualityRemainder;

        public Recipe Recipe { get => recipe; set => recipe = value; }
        public int RedAmount { get => redAmount; set => redAmount = value; }
        public int BlueAmount { get => blueAmount; set => blueAmount = value; }
        public int YellowAmount { get => yellowAmount; set => yellowAmount = value; }
        public int PurpleAmount { get => purpleAmount; set => purpleAmount = value; }
        public int Quality { get => quality; set => quality = value; }
        public int Cost { get => cost; set => cost = value; }
        public int CraftingValueBonus { get => craftingValueBonus; set => craftingValueBonus = value; }
        public List<Item> Ingredients { get => ingredients; set => ingredients = value; }
        public List<Item> FailedIngredients { get => failedIngredients; set => failedIngredients = value; }
        public Trait InheritedTrait { get => inheritedTrait; set => inheritedTrait = value; }
        public int BonusItems { get => bonusItems; set => bonusItems = value; }

        /// <summary>
        /// Each ingredient's CraftingValue is added to every colour whose flag it carries. The
        /// quality sum is divided by the ingredients plus the preview plus FailedIngredients, so
        /// each failure counts as zero quality: qualities 50 and 25 with one failure give 75 / 3 =
        /// 25. At least one entry must be present to divide by. The preview item joins only this
        /// calculation, not Ingredients.
        /// </summary>
        public void Calculate(Item previewItem = null)
        {
            List<Item> toCalc = new List<Item>();
            toCalc.AddRange(Ingredients);
            if (previewItem != null)
                toCalc.Add(previewItem);
            ClearStats();
            foreach (Item ingredient in toCalc)
            {
                Quality += ingredient.Quality;
                RedAmount += (ingredient.CraftingTypes & Item.CraftingType.Red) != 0 ? ingredient.CraftingValue : 0;
                BlueAmount += (ingredient.CraftingTypes & Item.CraftingType.Blue) != 0 ? ingredient.CraftingValue : 0;
                YellowAmount += (ingredient.CraftingTypes & Item.CraftingType.Yellow) != 0 ? ingredient.CraftingValue : 0;
                PurpleAmount += (ingredient.CraftingTypes & Item.CraftingType.Purple) != 0 ? ingredient.CraftingValue : 0;

            }
            Quality /= toCalc.Count + FailedIngredients.Count;
        }

        /// <summary>
        /// Turns the stored average back into the exact sum (average times old count plus
        /// remainder), adds the new item, and divides again, keeping the remainder for next time.
        /// Example: average 25 with remainder 0 over 3 items is 75; adding quality 40 gives 115
        /// over 4, so Quality becomes 28 with remainder 3. The stats must match the current lists,
        /// as they do after ClearStats with both lists empty.
        /// </summary>
        public void CalcOnlyNewItem(Item ingredient)
        {
            Quality = Quality * (Ingredients.Count + FailedIngredients.Count) + qualityRemainder;
            Ingredients.Add(ingredient);

            Quality += ingredient.Quality;
            RedAmount += (ingredient.CraftingTypes & Item.CraftingType.Red) != 0 ? ingredient.CraftingValue : 0;
            BlueAmount += (ingredient.CraftingTypes & Item.CraftingType.Blue) != 0 ? ingredient.CraftingValue : 0;
            YellowAmount += (ingredient.CraftingTypes & Item.CraftingType.Yellow) != 0 ? ingredient.CraftingValue : 0;
            PurpleAmount += (ingredient.CraftingTypes & Item.CraftingType.Purple) != 0 ? ingredient.CraftingValue : 0;

            Quality = Math.DivRem(Quality, Ingredients.Count + FailedIngredients.Count, out qualityRemainder);
        }

        /// <summary>
        /// Works like CalcOnlyNewItem but adds no quality and no colour values, so a failure only
        /// lowers the average.
        /// </summary>
        public void CalcOnlyNewFailure(Item ingredient)
        {
            Quality = Quality * (Ingredients.Count + FailedIngredients.Count) + qualityRemainder;
            FailedIngredients.Add(ingredient);
            Quality = Math.DivRem(Quality, Ingredients.Count + FailedIngredients.Count, out qualityRemainder);
        }

        /// <summary>
        /// Leaves both ingredient lists untouched.
        /// </summary>
        public void ClearStats()
        {
            Quality = 0;
            qualityRemainder = 0;
            RedAmount = 0;
            BlueAmount = 0;
            YellowAmount = 0;
            PurpleAmount = 0;
        }

        /// <summary>
        /// Makes a resulting item that is a culmination of all of the ingredient
        /// recipe modifiers, and any traits passed to it.
        /// </summary>
        /// <param name="traits">Traits to add in addition to ingredient/failed ingredient traits</param>
        /// <returns>Item to add to inventory, or play with.</returns>
        public Item MakeAResultItem(List<Trait> traits)
        {
            // Works on a clone made by Instantiate rather than on the recipe's own item.
            Item toReturn = UnityEngine.Object.Instantiate(recipe.ResultingItem);
            toReturn.CraftingValue += this.CraftingValueBonus;
            toReturn.Traits.Clear();
            if(traits != null)
                toReturn.Traits.AddRange(traits);
            toReturn.InherentTraits.Clear();

            foreach (Recipe.InherentTraitOption option in recipe.InherentTraits)
            {
                // Each option reads the colour total named by its RequiredCraftingType; any other
                // value leaves the target at 0.
                int targetValue = 0;
                if (option.RequiredCraftingType == Item.CraftingType.Red)
                    targetValue = redAmount;
                if (option.RequiredCraftingType == Item.CraftingType.Blue)
                    targetValue = blueAmount;
                if (option.RequiredCraftingType == Item.CraftingType.Yellow)
                    targetValue = yellowAmount;
                if (option.RequiredCraftingType == Item.CraftingType.Purple)
                    targetValue = purpleAmount;
                // Scans thresholds from the last index down, takes the first one the total
                // reaches, and stops. With thresholds 10, 20, 40 and a total of 25, it picks
                // InherentResults[1]. A total below every threshold adds nothing, and a null
                // result also ends the scan without adding a trait.
                for (int i = option.ValueThresholds.Count - 1; i >= 0; i--)
                {
                    if (option.ValueThresholds[i] <= targetValue)
                    {
                        //This trait is accepted
                        Trait toAdd = option.InherentResults[i];
                        if (toAdd != null)
                            toReturn.InherentTraits.Add(toAdd);
                        break;
                    }
                }
            }
            
            // Quality is capped at Item.MAXQUALITY, and the accumulated Cost is subtracted from
            // the item's cost.
            toReturn.Quality = Mathf.Min(Item.MAXQUALITY, Quality);
            //The 0 accounts for possible negative item cost for bonus item military stuff
            toReturn.ItemCost = Mathf.Max(0, toReturn.ItemCost - Cost);

            //Trailing ISynthesisIngredient traits need to mod the main item
            List<Trait> allTraits = new List<Trait>();
            // Only the Ingredients list is scanned here, not FailedIngredients.
            foreach(Item ingredient in ingredients)
            {
                allTraits.AddRange(ingredient.InherentTraits);
                allTraits.AddRange(ingredient.Traits);
            }
            // Ingredient traits act first, then the result's inherent traits, then its regular
            // traits, so each later group sees the item as already changed by the earlier ones.
            foreach (Trait toModItem in allTraits)
            {
                (toModItem as ISynthesisIngredientTrait)?.ModifySynthesisItem(toReturn);
            }

            foreach (Trait mod in toReturn.InherentTraits)
            {
                (mod as ISynthesisTimeTrait)?.ModifyItem(toReturn);
            }

            foreach (Trait mod in toReturn.Traits)
            {
                (mod as ISynthesisTimeTrait)?.ModifyItem(toReturn);
            }
            return toReturn;
        }
    }
}
