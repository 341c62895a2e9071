/*
 * Tests a recipe list asset whose entries can be recipes or other recipe lists. The outer list
 * holds salve (id 3) and an inner list of bomb (id 1) and elixir (id 2), so every lookup must
 * reach through the inner list.
 */
using System.Collections.Generic;
using System.IO;
using Synthesis.Recipes;
using UnityEngine;
using Xunit;
using static Synthesis.Tests.Make;

namespace Synthesis.Tests
{
    public class RecipeListTests
    {
        private readonly Recipe salve = Asset<Recipe>(new { serializationId = 3, resultingItem = Asset<Item>(new { nameKey = "item.salve" }) });
        private readonly Recipe bomb = Asset<Recipe>(new { serializationId = 1, resultingItem = Asset<Item>(new { nameKey = "item.bomb" }) });
        private readonly Recipe elixir = Asset<Recipe>(new { serializationId = 2, resultingItem = Asset<Item>(new { nameKey = "item.elixir" }) });
        private readonly RecipeList list;

        public RecipeListTests()
        {
            RecipeList inner = Asset<RecipeList>(new { recipes = new List<ScriptableObject> { bomb, elixir } });
            list = Asset<RecipeList>(new { recipes = new List<ScriptableObject> { salve, inner } });
        }

        [Fact]
        public void GetRecipesTakesNestedListsInOrderOrSortedById()
        {
            // Unsorted, the inner list's recipes appear where that list sits; sorted, the order
            // follows serialization ids 1, 2, 3.
            Assert.Equal(new[] { salve, bomb, elixir }, list.GetRecipes());
            Assert.Equal(new[] { bomb, elixir, salve }, list.GetRecipes(true));
            Assert.Equal(2, list.ListCount);
        }

        [Fact]
        public void FindsRecipesAndIdsThroughNestedLists()
        {
            // A new item that only shares elixir's name key still yields elixir's id 2, so
            // matching goes by name key and not by object. No match gives -1.
            Assert.Equal(2, list.GetItemIndexFromItem(Asset<Item>(new { nameKey = "item.elixir" })));
            Assert.Equal(-1, list.GetItemIndexFromItem(Asset<Item>(new { nameKey = "item.rock" })));
            Assert.Same(elixir, list.GetRecipeFromIndex(2));
            Assert.Same(salve, list.GetRecipeFromIndex(3));
            Assert.Null(list.GetRecipeFromIndex(7));
        }

        [Fact]
        public void ResetRecipeIDsResetsEveryRecipeAndSetRecipeIDsOnlyLogs()
        {
            StringWriter log = new StringWriter();
            // SetRecipeIDs reports through the console, so standard output is captured into the
            // writer to read its message.
            System.Console.SetOut(log);
            list.SetRecipeIDs();
            Assert.Equal(3, salve.SerializationId);
            Assert.Contains("Editor Only", log.ToString());

            // Reset reaches the nested recipes too, giving each of them -1.
            list.ResetRecipeIDs();
            Assert.All(list.GetRecipes(), recipe => Assert.Equal(-1, recipe.SerializationId));
        }
    }
}
