// Stand-in for UnityEngine.Networking's DownloadHandler (Unity is not here).
using System;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        private byte[] m_Data;

        public bool isDone { get; internal set; }
        /// <summary>
        /// This is never set here, so it is always null.
        /// </summary>
        public byte[] data { get { return m_Data; } }
        public string text { get { return m_Data == null ? string.Empty : System.Text.Encoding.UTF8.GetString(m_Data); } }

        public virtual void Dispose() { }
    }
}
