/*
 * Tests the static trait list helpers for pairing and deduplication.
 */
using System.Collections.Generic;
using Synthesis.Traits;
using Xunit;
using static Synthesis.Tests.Make;

namespace Synthesis.Tests
{
    public class TraitTests
    {
        [Fact]
        public void TraitCombiningPutsTheCombinedTraitInThePlaceOfThePair()
        {
            Trait steam = Asset<Trait>();
            Trait ice = Asset<Trait>();
            Trait fire = Asset<Trait>(new { combinesWith = ice, combinedTrait = steam });
            Trait light = Asset<Trait>();

            // Ice and one fire become steam at ice's place. The second fire, with no partner left,
            // stays, and a fire without ice is unchanged.
            Assert.Equal(new[] { light, steam, fire }, Trait.TraitCombining(new List<Trait> { light, ice, fire, fire }));
            Assert.Equal(new[] { fire, light }, Trait.TraitCombining(new List<Trait> { fire, light }));
        }

        [Fact]
        public void RemoveDuplicatesKeepsTheFirstOfEachInOrder()
        {
            Trait fire = Asset<Trait>();
            Trait ice = Asset<Trait>();

            // First occurrences keep their order.
            Assert.Equal(new[] { ice, fire }, Trait.RemoveDuplicates(new List<Trait> { ice, fire, ice, fire }));
        }
    }
}
