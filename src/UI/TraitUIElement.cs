/*
 * A button showing one trait's localized name. Each click invokes whatever OnClickEvents holds at
 * that moment, which is assigned from outside.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Synthesis.Traits;

namespace Synthesis.Recipes.UI
{
    public class TraitUIElement : MonoBehaviour
    {
        [SerializeField]
        private Text nameField;

        [SerializeField]
        private Button button;


        private Action onClickEvents;
        public Action OnClickEvents
        {
            get { return onClickEvents; }
            set { onClickEvents = value; }
        }

        private Trait targetTrait;
        public Trait TargetTrait { get { return targetTrait; } set { targetTrait = value; } }

        public bool Inherent = false;

        /// <summary>
        /// The click listener is attached in Start, once per component, rather than in SetUI, so
        /// repeated SetUI calls do not stack handlers.
        /// </summary>
        private void Start()
        {
            button.onClick.AddListener(OnClick);
        }


        public void SetUI(Trait trait)
        {
            // A null trait shows the blank term and leaves TargetTrait as it was, so a trait set
            // earlier stays assigned.
            if (trait == null)
            {
                nameField.GetComponent<Localize>().Term = "term.blank";
            }
            else
            {
                nameField.GetComponent<Localize>().Term = trait.NameKey;
                TargetTrait = trait;
            }
        }

        private void OnClick()
        {
            // OnClickEvents is read at click time, so reassigning it changes what a click does
            // without rewiring the button.
            OnClickEvents?.Invoke();
        } 
    }
}
