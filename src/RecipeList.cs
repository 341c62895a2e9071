using System;
using System.Collections.Generic;
using UnityEngine;

namespace Synthesis.Recipes
{
    [CreateAssetMenu(menuName = "Synthesis/RecipeList")]
    public class RecipeList : ScriptableObject
    {
        public int ListCount { get { return recipes.Count; } }
        [Tooltip("Can be a recipe or recipe list")]
        [SerializeField]
        private List<ScriptableObject> recipes;
        
        public List<Recipe> GetRecipes(bool sorted = false)
        {
            List<Recipe> toReturn = new List<Recipe>();
            foreach (ScriptableObject item in recipes)
            {
                Recipe temp = item as Recipe;
                RecipeList tempList = item as RecipeList;

                if (temp != null)
                {
                    toReturn.Add(temp);
                }
                else if (tempList != null)
                {
                    toReturn.AddRange(tempList.GetRecipes());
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

        public int GetItemIndexFromItem(Item item)
        {
            for (int j = 0; j < recipes.Count; j++)
            {
                RecipeList tempList = recipes[j] as RecipeList;
                Recipe tempRecipe = recipes[j] as Recipe;

                if (tempList != null && tempList.GetItemIndexFromItem(item) != -1)
                {
                    return tempList.GetItemIndexFromItem(item);
                }

                else if (tempRecipe != null && tempRecipe.ResultingItem != null && tempRecipe.ResultingItem.NameKey == item.NameKey)
                {
                    return tempRecipe.SerializationId;
                }
            }
            return -1;
        }

        public Recipe GetRecipeFromIndex(int itemIndex)
        {
            foreach (ScriptableObject recipe in recipes)
            {
                RecipeList recipeList = recipe as RecipeList;
                Recipe recipe1 = recipe as Recipe;

                if (recipe1 != null)
                {
                    if(itemIndex == recipe1.SerializationId)
                        return recipe1;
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
