/*
 * Trait assets hold localization keys for a name and a description, and may name a partner trait
 * and the trait the pair becomes. TraitCombining merges such pairs in a copy of a list, and
 * RemoveDuplicates drops repeated entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Synthesis.Traits
{
    [CreateAssetMenu(menuName = "Synthesis/Trait")]
    public class Trait : ScriptableObject
    {
        [SerializeField]
        private string nameKey;
        [SerializeField]
        private string descriptionKey;
        [Tooltip("The trait that this one combines with")]
        [SerializeField]
        private Trait combinesWith;
        [Tooltip("The trait that the two combine into")]
        [SerializeField]
        private Trait combinedTrait;

        public string NameKey { get { return nameKey; } set { nameKey = value; } }
        public string DescriptionKey { get { return descriptionKey; } set { descriptionKey = value; } }

        /// <summary>
        /// Where the list holds two traits that combine, the trait they combine into
        /// stands in the place of the first, and the second goes.
        /// </summary>
        public static List<Trait> TraitCombining(List<Trait> traits)
        {
            // Works on a copy, so the caller's list is not changed.
            List<Trait> toReturn = new List<Trait>(traits);
            for (int i = 0; i < toReturn.Count; i++)
            {
                for (int j = i + 1; j < toReturn.Count; j++)
                {
                    Trait combined = null;
                    // The earlier trait's rule is checked first. If it names the later trait but
                    // has no combinedTrait, the later trait's own rule is not tried.
                    if (toReturn[i].combinesWith == toReturn[j])
                        combined = toReturn[i].combinedTrait;
                    else if (toReturn[j].combinesWith == toReturn[i])
                        combined = toReturn[j].combinedTrait;

                    if (combined != null)
                    {
                        toReturn[i] = combined;
                        toReturn.RemoveAt(j);
                        // Setting j back to i restarts the scan after i, so the new trait meets
                        // every remaining one again. For example, [A, B, C], where A and B combine
                        // into D and D and C combine into E, ends as [E].
                        j = i;
                    }
                }
            }
            return toReturn;
        }

        public static List<Trait> RemoveDuplicates(List<Trait> traits)
        {
            return traits.Distinct().ToList();
        }
    }
}
