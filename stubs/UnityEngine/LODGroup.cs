// Stand-in for UnityEngine's LODGroup (Unity is not here).
namespace UnityEngine
{
    // Level of detail needs a screen; the group only marks the object (and can be switched off).
    public class LODGroup : Component
    {
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }
}
