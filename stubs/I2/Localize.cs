// Plain stand-in for I2 Localization's Localize, so that the module runs outside the engine:
// setting Term shows that term's text in the Text on the same object.
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        [SerializeField]
        private string mTerm;

        public string Term
        {
            get { return mTerm; }
            set
            {
                mTerm = value;
                GetComponent<Text>().text = LocalizationManager.GetTranslation(value);
            }
        }
    }
}
