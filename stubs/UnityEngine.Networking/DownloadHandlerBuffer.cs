// Stand-in for UnityEngine.Networking's DownloadHandlerBuffer (Unity is not here).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
