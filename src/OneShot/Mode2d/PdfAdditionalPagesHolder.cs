using UnityEngine;

namespace OneShot.Mode2d
{
    /// <summary>
    /// A page with up to three sheets; the second and third are printed when enabled.
    /// </summary>
    public class PdfAdditionalPagesHolder : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] sheets;

        public bool Page2Enabled { get; set; }

        public bool Page3Enabled { get; set; }

        public void ActivatePage(int page)
        {
            for (int i = 0; i < sheets.Length; i++)
            {
                sheets[i].SetActive(i == page - 1);
            }
        }
    }
}
