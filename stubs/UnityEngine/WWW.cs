// Stand-in for UnityEngine's WWW (Unity is not here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // There is no network here: every request is done at once with an error and no data.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public const string NoNetworkError = "Cannot connect to destination host";

        public WWW(string url) { this.url = url; }
        public WWW(string url, byte[] postData) : this(url) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url) { }

        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string error { get { return NoNetworkError; } }
        public string text { get { return string.Empty; } }
        public byte[] bytes { get { return new byte[0]; } }
        public override bool keepWaiting { get { return false; } }

        public void Dispose() { }
    }
}
