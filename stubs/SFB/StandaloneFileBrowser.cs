// Stand-in for the native file dialogs: each prints its title and reads the answer as one line
// from standard input; an empty line is a cancel.
using System;

namespace SFB
{
    public static class StandaloneFileBrowser
    {
        public static string[] OpenFolderPanel(string title, string directory, bool multiselect)
        {
            string answer = Ask("Open folder", title);
            return answer == "" ? new string[0] : new[] { answer };
        }

        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect)
        {
            string answer = Ask("Open file (" + extension + ")", title);
            return answer == "" ? new string[0] : new[] { answer };
        }

        public static string SaveFilePanel(string title, string directory, string defaultName, string extension)
        {
            return Ask("Save file (" + defaultName + "." + extension + ")", title);
        }

        private static string Ask(string kind, string title)
        {
            Console.WriteLine("[dialog] " + kind + ": " + title);
            return Console.In.ReadLine()?.Trim() ?? "";
        }
    }
}
