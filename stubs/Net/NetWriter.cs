// Stand-in for the ScutSDK request writer (net.openmob.unity.NetWriter): keeps the server address; nothing dials it.
namespace net.openmob.unity
{
    public class NetWriter
    {
        public static string Url { get; private set; }

        public static void SetUrl(string url)
        {
            Url = url;
        }
    }
}
