// Stand-in for the Unity engine (UnityEngine.Networking): upload and download handlers of web requests.
using System.Text;

namespace UnityEngine.Networking
{
    public class UploadHandlerRaw
    {
        internal readonly byte[] data;
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandlerBuffer
    {
        internal volatile byte[] data;
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
    }
}
