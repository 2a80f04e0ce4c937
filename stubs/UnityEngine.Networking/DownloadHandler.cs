// Stand-in for the engine's DownloadHandler: receives the body of a web request.
using System.Text;

namespace UnityEngine.Networking
{
    public abstract class DownloadHandler
    {
        public virtual byte[] data => null;

        public string text => data == null ? null : Encoding.UTF8.GetString(data);

        internal abstract void ReceiveData(byte[] bytes);
    }
}
