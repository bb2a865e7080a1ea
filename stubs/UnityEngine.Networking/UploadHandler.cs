// Stand-in for UnityEngine.Networking's UploadHandler (Unity is not here).
using System;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        public virtual void Dispose() { }
    }
}
