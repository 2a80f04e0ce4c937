/*
 * A yes/no dialog. ShowYesNoModal stores a callback and shows the title and message through the
 * base class. Yes runs that callback, if there is one, and then closes. No only closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace OneShot.UI
{
    public class YesNoModal : ModalBase
    {
        [SerializeField]
        private Button yesButton;

        [SerializeField]
        private Button noButton;

        private Action onYes;

        private void Awake()
        {
            yesButton.onClick.AddListener(() =>
            {
                onYes?.Invoke();
                Close();
            });
            noButton.onClick.AddListener(Close);
        }

        public void ShowYesNoModal(string title, string message, Action onYes)
        {
            // Replaces any earlier callback.
            this.onYes = onYes;
            Show(title, message);
        }
    }
}
