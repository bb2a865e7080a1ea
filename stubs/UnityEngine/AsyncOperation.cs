// Stand-in for UnityEngine's AsyncOperation (Unity is not here).
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal float m_Progress;
        bool m_Done;
        Action<AsyncOperation> m_Completed;

        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : m_Progress;
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add { if (m_Done) Call(value); else m_Completed += value; }
            remove { m_Completed -= value; }
        }

        internal void Complete()
        {
            if (m_Done) return;
            m_Done = true;
            var c = m_Completed;
            m_Completed = null;
            if (c != null) foreach (Action<AsyncOperation> d in c.GetInvocationList()) Call(d);
        }

        void Call(Action<AsyncOperation> d)
        {
            try { d(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
