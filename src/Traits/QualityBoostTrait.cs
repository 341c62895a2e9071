/*
 * Raises the quality of the item it is given by the asset's set boost, never above
 * Item.MAXQUALITY.
 */
using UnityEngine;

namespace Synthesis.Traits
{
    [CreateAssetMenu(menuName = "Synthesis/Traits/QualityBoost")]
    public class QualityBoostTrait : Trait, ISynthesisIngredientTrait
    {
        [SerializeField]
        private int qualityBoost;

        public void ModifySynthesisItem(Item item)
        {
            item.Quality = Mathf.Min(Item.MAXQUALITY, item.Quality + qualityBoost);
        }
    }
}
