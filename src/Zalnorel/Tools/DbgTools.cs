/*
 * Logs tagged lines: Log("A", "b") prints "[A] b".
 */
using UnityEngine;

namespace Zalnorel.Tools
{
    public static class DbgTools
    {
        public static void Log(string tag, string message)
        {
            Debug.Log("[" + tag + "] " + message);
        }
    }
}
