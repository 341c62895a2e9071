// Plain stand-in for Unity's MonoBehaviour, so that the module runs outside the engine:
// Player calls Awake, Start and Update by name, as the engine does.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Returns nothing here; Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartCoroutine(routine);
        }
    }
}
