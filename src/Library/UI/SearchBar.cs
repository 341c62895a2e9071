using System;
using UnityEngine;
using UnityEngine.UI;

namespace Library.UI
{
    public class SearchBar : MonoBehaviour
    {
        [SerializeField]
        private InputField inputField;

        /// <summary>
        /// Raised with the typed text in lower case.
        /// </summary>
        public event Action<string> OnTextChange;

        private void Awake()
        {
            inputField.onValueChanged.AddListener(text => OnTextChange?.Invoke(text.ToLower()));
        }

        public void Clear()
        {
            inputField.text = "";
        }
    }
}
