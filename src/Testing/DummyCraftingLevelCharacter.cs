using UnityEngine;

namespace Synthesis.Testing
{
    /// <summary>
    /// Stands in for the crafting character until the party's levels give the item points.
    /// </summary>
    public class DummyCraftingLevelCharacter : MonoBehaviour
    {
        public static DummyCraftingLevelCharacter instance;

        [SerializeField]
        private int itemPoints;

        public int ItemPoints { get { return itemPoints; } set { itemPoints = value; } }

        private void Awake()
        {
            // Each Awake overwrites instance, so with several of these the last one awoken is
            // used.
            instance = this;
        }
    }
}
