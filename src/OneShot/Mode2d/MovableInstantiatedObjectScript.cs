using UnityEngine;

namespace OneShot.Mode2d
{
    /// <summary>
    /// Marks the object the user placed on DP2.
    /// </summary>
    public class MovableInstantiatedObjectScript : MonoBehaviour
    {
    }
}
