// Stand-in for the engine's DownloadHandlerFile: writes the body to a file.
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandlerFile : DownloadHandler
    {
        private readonly string path;

        public DownloadHandlerFile(string path)
        {
            this.path = path;
        }

        internal override void ReceiveData(byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }
    }
}
