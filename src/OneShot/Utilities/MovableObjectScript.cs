/*
 * Switches this component off when DisableObjectMovement is called.
 */
using UnityEngine;

namespace OneShot.Utilities
{
    public class MovableObjectScript : MonoBehaviour
    {
        public void DisableObjectMovement()
        {
            enabled = false;
        }
    }
}
