using System.Collections.Generic;
using UnityEngine;

namespace Unlocks
{
    [CreateAssetMenu(menuName = "Unlocks/UnlockManager")]
    public class UnlockManager : ScriptableObject
    {
        public static UnlockManager Instance;

        [SerializeField]
        private List<string> unlockedKeys = new List<string>();

        private void OnEnable()
        {
            // Each asset that is enabled replaces Instance; until one is, only null or empty keys
            // count as unlocked.
            Instance = this;
        }

        /// <summary>
        /// An empty key is always unlocked; any other must be among the unlocked keys.
        /// </summary>
        public static bool Unlocked(string key)
        {
            return string.IsNullOrEmpty(key) || (Instance != null && Instance.unlockedKeys.Contains(key));
        }
    }
}
