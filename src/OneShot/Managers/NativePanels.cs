using SFB;

namespace OneShot.Managers
{
    public static class NativePanels
    {
        /// <summary>
        /// The chosen file's path, or "" when the dialog is cancelled.
        /// </summary>
        public static string OpenFileDialog(string[] extensions)
        {
            string[] paths = StandaloneFileBrowser.OpenFilePanel("Ouvrir", "", string.Join(",", extensions), false);
            return paths.Length > 0 ? paths[0] : "";
        }

        public static string SaveFileDialog(string defaultName, string extension)
        {
            return StandaloneFileBrowser.SaveFilePanel("Enregistrer", "", defaultName, extension);
        }
    }
}
