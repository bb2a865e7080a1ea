using UnityEngine.Networking;
using System;


namespace frame8.Logic.Misc.Other.Extensions
{
    /// <summary>
    /// Useful extensions for the class <see cref="UnityWebRequest"/>.
    /// </summary>
    public static class UnityWebRequestExtensions
    {
        /// <summary>
        /// This methods executes a query against the specified URL, and returns the Content-Length header value.
        /// </summary>
        /// <param name="www">The www object to ask the REST query.</param>
        /// <returns>
        /// The Content-Length header value, or -1 if the URL is a streamable resource or an error occurred when.
        /// </returns>
        /// <example>
        /// If the value -1 is returned, than the "onFinishLoading" callback can be used to know when
        /// the www request has been completed. Note, that in this case (streaming resources) the first 
        /// "onChunkLoaded" callback might arrive later but we can already start the server communication 
        /// while the media starts playing.
        /// <code>
        /// public IEnumerator DownloadMediaAsyncCoroutine(
        ///     VideoAdDownloadInfo downloadInfo, string cacheFolder, 
        ///     Action&lt;VideoAdDownloadInfo&gt; onChunkLoaded,  Action&lt;VideoAdDownloadInfo&gt; onFinishLoading, 
        ///     Action&lt;VideoAdDownloadInfo&gt; onFail, long previousDownloadedBytes = 0, bool simulatedPause = false)
        /// {
        /// 
        ///     //this also triggers the internal playback, apart of defining the Content-Length
        ///     UnityWebRequest www = UnityWebRequest.Head(downloadInfo.mediaURLToDownload);
        ///     
        ///     yield return www.Send(); //triggers the internal playback
        ///     
        ///     if (!www.isError)
        ///     {
        ///         long contentLength = www.GetContentLengthFromHeader();
        ///         
        ///         if (contentLength == -1)
        ///         {
        ///             Debug.LogWarning("GetContentLengthFromHeader returned -1 for the url " + downloadInfo.MediaURLToDownload + ", this means that the HTTP header didn't specified a Content-Length for the URL requested or an error occured (note that if it's a streaming resource the download will be completed when the callback \"onFinishLoading\" is triggered, have this mind when using the callback \"onAllChunksLoaded\").");
        ///             //could be a awaitable playback, download will complete on "onFinishLoading", internal playback has already started
        ///             yield return StartCoroutine(DownloadMediaInternalAsyncCoroutine(downloadInfo, cacheFolder, onChunkLoaded, onFinishLoading, onFail, previousDownloadedBytes, simulatedPause)); 
        ///         }
        ///         else
        ///         {
        ///             //not an awaitable playback, download continues as normal while internal playback has already started
        ///             StartCoroutine(DownloadMediaInternalAsyncCoroutine(downloadInfo, cacheFolder, onChunkLoaded, onFinishLoading, onFail, previousDownloadedBytes, simulatedPause)); 
        ///         }
        ///     }
        ///     else
        ///         onFail(downloadInfo); //won't exist internal player
        /// }
        /// </code>
        /// </example>
        public static long GetContentLengthFromHeader(this UnityWebRequest www)
        {
            // GetResponseHeader gives null when the header is absent, and that case also ends in
            // -1 below.
            string contentLengthStr = www.GetResponseHeader("Content-Length");
            // resp holds a meaningful value only when TryParse returns true.
            long resp;

            // A header of "1048576" returns 1048576. Non-integer text such as "abc" or "12.5", or
            // a number too large for Int64, returns -1. So -1 stands for every failure, and
            // callers cannot tell a missing header from a bad one.
            if (contentLengthStr != null && Int64.TryParse(contentLengthStr, out resp))
                return resp;
            else
                return -1;
        }
    }
}
