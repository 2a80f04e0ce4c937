using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace OneShot.UI
{
    public class InfoBoxModal : ModalBase
    {
        [SerializeField]
        private Button okButton;

        private Action onOk;

        private void Awake()
        {
            okButton.onClick.AddListener(() =>
            {
                onOk?.Invoke();
                Close();
            });
        }

        public void ShowInfo(string title, string message, Action onOk, TextAlignmentOptions alignment)
        {
            this.onOk = onOk;
            messageText.alignment = alignment;
            Show(title, message);
        }
    }
}
