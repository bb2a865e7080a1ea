// Stand-in for UnityEngine's AnimatorStateInfo (Unity is not here).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_FullPath;
        private readonly int m_Name;

        internal AnimatorStateInfo(string layerName, string stateName)
        {
            m_Name = Animator.StringToHash(stateName ?? string.Empty);
            m_FullPath = Animator.StringToHash(layerName + "." + stateName);
        }

        public int fullPathHash { get { return m_FullPath; } }
        public int shortNameHash { get { return m_Name; } }

        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == m_FullPath || hash == m_Name;
        }
    }
}
