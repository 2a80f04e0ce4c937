/*
 * Registers itself as PC.In on Awake and reports whether the primary mouse button is held.
 */
using UnityEngine;

namespace Zalnorel.Global
{
    public class InputManager : MonoBehaviour
    {
        private void Awake()
        {
            PC.In = this;
        }

        public bool Click1Hold()
        {
            return Input.GetMouseButton(0);
        }
    }
}
