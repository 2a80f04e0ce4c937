using TMPro;
using UnityEngine;

namespace OneShot.UI
{
    public class ModalBase : MonoBehaviour
    {
        [SerializeField]
        protected TMP_Text titleText;

        [SerializeField]
        protected TMP_Text messageText;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        protected void Show(string title, string message)
        {
            titleText.text = title;
            messageText.text = message;
            Show();
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
