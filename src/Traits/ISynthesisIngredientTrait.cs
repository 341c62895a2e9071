namespace Synthesis.Traits
{
    /// <summary>
    /// A trait of an ingredient that changes the item made from it.
    /// </summary>
    public interface ISynthesisIngredientTrait
    {
        /// <summary>
        /// Implementers change the given item in place, as QualityBoostTrait raises its Quality.
        /// </summary>
        void ModifySynthesisItem(Item item);
    }
}
