/*
 * Registers itself in PC on Awake and holds a freely settable IsLoadingObjects flag.
 */
using UnityEngine;

namespace Zalnorel.Global
{
    public class Montage : MonoBehaviour
    {
        public bool IsLoadingObjects { get; set; }

        private void Awake()
        {
            PC.objMontage = this;
        }
    }
}
