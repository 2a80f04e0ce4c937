/*
 * Registers itself in PC on Awake and holds the day/night mode, which stays Day until
 * UpdateNightMode sets another.
 */
using UnityEngine;

namespace Zalnorel.Global
{
    public class LightConfiguration : MonoBehaviour
    {
        public DayNightModeEnum NightMode { get; private set; }

        private void Awake()
        {
            PC.objLightConfiguration = this;
        }

        public void UpdateNightMode(DayNightModeEnum mode)
        {
            NightMode = mode;
        }
    }
}
