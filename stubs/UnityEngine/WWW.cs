// Stand-in for the engine's WWW: reads local file URLs at once, nothing else.
using System;
using System.IO;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                // Non-file URLs only get an error here; Unity's WWW downloads http and https
                // addresses.
                if (!uri.IsFile)
                {
                    error = "Not a file URL: " + url;
                }
                else if (!File.Exists(uri.LocalPath))
                {
                    error = "File not found: " + uri.LocalPath;
                }
                else
                {
                    bytes = File.ReadAllBytes(uri.LocalPath);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string error { get; private set; }

        public byte[] bytes { get; private set; } = new byte[0];

        public override bool keepWaiting { get { return false; } }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            tex.LoadImage(bytes);
        }

        public void Dispose()
        {
        }
    }
}
