using System;
using UnityEngine;


namespace frame8.Logic.Misc.Other.Extensions
{
    /// <summary>
    /// Useful extensions for the class <see cref="WWW"/>. (Note: the framework does no longer use WWW, it uses UnityWebRequest, see: <see cref="UnityWebRequestExtensions"/>).
    /// </summary>
    public static class WWWExtensions
    {
        /// <summary>
        /// Kept for compatibility; the Content-Length header is not read from a <see cref="WWW"/> object.
        /// </summary>
        /// <param name="www">The www object.</param>
        /// <returns>
        /// Always -1.
        /// </returns>
        /// <example>
        /// If the value -1 is returned, than the "onFinishLoading" callback can be used to know when
        /// the www request has been completed. Note, that in this case (streaming resources) the 
        /// "onChunkLoaded" callback will never arrive (nor even "onAllChunksLoaded") so this call 
        /// won't prevent the media from starting to play until it finished loading.
        /// <code>
        /// public IEnumerator DownloadMediaAsyncCoroutine(
        ///     VideoAdDownloadInfo downloadInfo, string cacheFolder, 
        ///     Action&lt;VideoAdDownloadInfo&gt; onChunkLoaded,  Action&lt;VideoAdDownloadInfo&gt; onFinishLoading, 
        ///     Action&lt;VideoAdDownloadInfo&gt; onFail, long previousDownloadedBytes = 0, bool simulatedPause = false)
        /// {
        /// 
        ///     //this also triggers the internal playback, apart of defining the Content-Length
        ///     WWW www = new WWW(downloadInfo.mediaURLToDownload);
        ///     
        ///     //yield www - this triggers the internal playback
        ///     
        ///     if (www.error == null)
        ///     {
        ///         long contentLength = www.GetContentLengthFromHeader();
        ///         
        ///         if (contentLength == -1)
        ///         {
        ///             Debug.LogWarning("GetContentLengthFromHeader returned -1 for the url " + downloadInfo.MediaURLToDownload + ", this means that the HTTP header didn't specified a Content-Length for the URL requested or an error occured (note that if it's a streaming resource the download will be completed when the callback \"onFinishLoading\" is triggered, have this mind when using the callback \"onAllChunksLoaded\").");
        ///             //could be a awaitable playback, download will complete on "onFinishLoading", internal playback has already started
        ///             //... 
        ///         }
        ///         else
        ///         {
        ///             // not an awaitable playback, download continues as normal while internal playback has already started with no interferences
        ///             //...
        ///         }
        ///     }
        ///     else
        ///         onFail(downloadInfo); //won't exist a internal player
        /// }
        /// </code>
        /// </example>
        public static long GetContentLengthFromHeader(this WWW www)
        {
            // The www argument is never read, so even a null www returns -1 without throwing.
            // Callers always take the unknown-length branch shown in the example and must wait for
            // the finish callback. A real Content-Length comes only from the UnityWebRequest
            // overload, which parses the header. Both overloads share one name, so the static type
            // of the argument decides which one runs.
            return -1;
        }
    }
}
