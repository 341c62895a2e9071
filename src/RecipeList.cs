/*
 * Holds a serialized list whose entries may be recipes or further recipe lists, and answers
 * lookups across the whole tree. GetRecipes flattens the nesting depth-first. The lookup methods
 * walk the same nesting recursively, matching either a recipe's SerializationId or the NameKey of
 * the item it produces. ResetRecipeIDs writes -1 to the SerializationId of every flattened recipe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Synthesis.Recipes
{
    [CreateAssetMenu(menuName = "Synthesis/RecipeList")]
    public class RecipeList : ScriptableObject
    {
        /// <summary>
        /// Counts only direct entries, so a nested list counts as one however many recipes it
        /// holds.
        /// </summary>
        public int ListCount { get { return recipes.Count; } }
        [Tooltip("Can be a recipe or recipe list")]
        [SerializeField]
        private List<ScriptableObject> recipes;
        
        /// <summary>
        /// Entries that are neither a Recipe nor a RecipeList, null slots included, are skipped
        /// because both casts yield null. Nested lists are flattened unsorted, and only the
        /// combined result is sorted by ascending SerializationId: ids 5, 2 and a nested 3 come
        /// back as 2, 3, 5.
        /// </summary>
        public List<Recipe> GetRecipes(bool sorted = false)
        {
            List<Recipe> toReturn = new List<Recipe>();
            foreach (ScriptableObject entry in recipes)
            {
                Recipe recipe = entry as Recipe;
                RecipeList recipeList = entry as RecipeList;

                if (recipe != null)
                {
                    toReturn.Add(recipe);
                }
                else if (recipeList != null)
                {
                    toReturn.AddRange(recipeList.GetRecipes());
                }
            }

            if(sorted)
                toReturn.Sort(delegate(Recipe r1, Recipe r2) { return r1.SerializationId.CompareTo(r2.SerializationId); });
            return toReturn;
        }

        public void SetRecipeIDs()
        {
            Debug.LogError("Editor Only");
        }

        public void ResetRecipeIDs()
        {
            foreach (Recipe recipe in GetRecipes(true))
            {
                recipe.SerializationId = -1;
            }
        }

        /// <summary>
        /// Walks entries in order, descending into a nested list where it occurs. Returns the
        /// SerializationId of the first recipe whose resulting item has the same NameKey as the
        /// given item, or -1 when none does.
        /// </summary>
        public int GetItemIndexFromItem(Item item)
        {
            for (int j = 0; j < recipes.Count; j++)
            {
                RecipeList recipeList = recipes[j] as RecipeList;
                Recipe recipe = recipes[j] as Recipe;

                if (recipeList != null && recipeList.GetItemIndexFromItem(item) != -1)
                {
                    return recipeList.GetItemIndexFromItem(item);
                }

                else if (recipe != null && recipe.ResultingItem != null && recipe.ResultingItem.NameKey == item.NameKey)
                {
                    return recipe.SerializationId;
                }
            }
            return -1;
        }

        /// <summary>
        /// Depth-first in entry order, so the first recipe with this SerializationId wins; null
        /// when none matches.
        /// </summary>
        public Recipe GetRecipeFromIndex(int itemIndex)
        {
            foreach (ScriptableObject entry in recipes)
            {
                RecipeList recipeList = entry as RecipeList;
                Recipe recipe = entry as Recipe;

                if (recipe != null)
                {
                    if(itemIndex == recipe.SerializationId)
                        return recipe;
                }
                else if (recipeList != null)
                {
                    Recipe targetRecipe = recipeList.GetRecipeFromIndex(itemIndex);
                    if (targetRecipe != null)
                        return targetRecipe;
                }
            }
            return null;
        }
    }
}
