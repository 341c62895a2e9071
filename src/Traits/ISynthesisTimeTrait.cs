namespace Synthesis.Traits
{
    /// <summary>
    /// A trait of the made item that changes it when it is made.
    /// </summary>
    public interface ISynthesisTimeTrait
    {
        /// <summary>
        /// Implementers change the given item in place, as CraftingValueBoostTrait raises
        /// CraftingValue.
        /// </summary>
        void ModifyItem(Item item);
    }
}
