// Stand-in for UnityEngine.Networking's UnityWebRequest (Unity is not here).
using System;

namespace UnityEngine.Networking
{
    // There is no network here: a sent request completes at once as a connection error, with no
    // response code, no headers and an empty body.
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";

        private bool m_Sent;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public Result result { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }

        public string GetResponseHeader(string name) { return null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again");
            m_Sent = true;
            result = Result.ConnectionError;
            error = "Cannot connect to destination host";
            isDone = true;
            if (downloadHandler != null) downloadHandler.isDone = true;
            return new UnityWebRequestAsyncOperation(this);
        }

        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }

        /// <summary>
        /// Both handlers are always disposed here, whereas Unity skips either one when
        /// disposeDownloadHandlerOnDispose or disposeUploadHandlerOnDispose is false.
        /// </summary>
        public void Dispose()
        {
            if (downloadHandler != null) downloadHandler.Dispose();
            if (uploadHandler != null) uploadHandler.Dispose();
        }
    }
}
