// Stand-in for the engine's Application: data folders set by the host (the streaming assets' one
// not from a component's constructor), URLs printed, quitting asked of the wantsToQuit handlers.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static event Func<bool> wantsToQuit;

        public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DP");

        internal static bool constructing;

        public static string streamingAssetsPath => constructing
            ? throw new InvalidOperationException("streamingAssetsPath is not allowed in a constructor or field initializer; call it in Awake or Start")
            : Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static bool isQuitting { get; private set; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            isQuitting = wantsToQuit == null || wantsToQuit.GetInvocationList().Cast<Func<bool>>().All(handler => handler());
        }
    }
}
