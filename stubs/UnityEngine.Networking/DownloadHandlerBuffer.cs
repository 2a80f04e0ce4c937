// Stand-in for the engine's DownloadHandlerBuffer: keeps the body in memory.
namespace UnityEngine.Networking
{
    public class DownloadHandlerBuffer : DownloadHandler
    {
        private byte[] bytes;

        public override byte[] data => bytes;

        internal override void ReceiveData(byte[] received)
        {
            bytes = received;
        }
    }
}
