/*
 * Registers itself in PC on Awake and holds the LIPH flag, which is false until setLIPH changes
 * it.
 */
using UnityEngine;

namespace Zalnorel.Global
{
    public class SceneControl : MonoBehaviour
    {
        public bool LIPH { get; private set; }

        private void Awake()
        {
            PC.objSceneControl = this;
        }

        public void setLIPH(bool value)
        {
            LIPH = value;
        }
    }
}
