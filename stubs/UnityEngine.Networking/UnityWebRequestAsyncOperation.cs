// Stand-in for UnityEngine.Networking's UnityWebRequestAsyncOperation (Unity is not here).
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
            Complete(); // no network: the request is over as soon as it is sent
        }

        public UnityWebRequest webRequest { get; private set; }
    }
}
