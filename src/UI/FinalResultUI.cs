/*
 * Shows the final item through the detail panel, then restarts play by reloading the active scene
 * by name on any key press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace Synthesis.Recipes.UI
{
    public class FinalResultUI : MonoBehaviour
    {
        [SerializeField] Inventory.UI.ItemDetailUI detailUI;

        public void SetUI(Item finalItem)
        {
            detailUI.SetUI(finalItem);
        }

        private void Update()
        {
            if(Input.anyKeyDown)
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
