// Stand-in for UnityEngine.Networking's UploadHandler (Unity is not here).
using System;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        public string contentType { get; set; }
        public virtual void Dispose() { }
    }
}
