using System.Collections.Generic;

namespace Zalnorel.Utilities
{
    /// <summary>
    /// The UI texts by key; a missing key is returned as it is.
    /// </summary>
    public static class TextManager
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "Files.TmpName", "Nouveau DP" }
        };

        public static string GetText(string key)
        {
            return texts.TryGetValue(key, out string text) ? text : key;
        }
    }
}
