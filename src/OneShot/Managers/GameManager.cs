using System.IO;
using UnityEngine;

namespace OneShot.Managers
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// The logo that LaodPhoto saved in persistentDataPath, or null when there is none.
        /// </summary>
        public Texture2D GetLogo()
        {
            string path = Path.Combine(Application.persistentDataPath, "LogoImageDP.png");
            if (!File.Exists(path))
            {
                return null;
            }
            Texture2D logo = new Texture2D(2, 2);
            logo.LoadImage(File.ReadAllBytes(path));
            return logo;
        }
    }
}
