using System;
using System.Globalization;
using UnityEngine;
using Zalnorel.Global;

namespace OneShot.Managers
{
    public class Mode2D : MonoBehaviour
    {
        public static event Action OnOpenMode2D;
        public static event Action OnQuitMode2D;

        public static Mode2D Instance { get; private set; }

        public bool Mode2DState { get; private set; }

        private void Awake()
        {
            Instance = this;
            PC.objMode2d = this;
        }

        public void OpenMode2D()
        {
            Mode2DState = true;
            OnOpenMode2D?.Invoke();
        }

        public void QuitMode2D()
        {
            Mode2DState = false;
            OnQuitMode2D?.Invoke();
        }

        /// <summary>
        /// Reads a number written with a dot or a comma: "12,5" and "12.5" give 12.5.
        /// </summary>
        public float TakeFloatFromString(string text)
        {
            float.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
            return value;
        }
    }
}
