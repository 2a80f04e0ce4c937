using UnityEngine;

namespace OneShot.Mode2d
{
    public class Dp3ShapesController : MonoBehaviour
    {
        [SerializeField]
        private GameObject firstTab;

        [SerializeField]
        private GameObject secondTab;

        public void SwitchCurrentTab()
        {
            bool firstShown = firstTab.activeSelf;
            firstTab.SetActive(!firstShown);
            secondTab.SetActive(firstShown);
        }
    }
}
