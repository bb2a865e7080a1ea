// Stand-in for UnityEngine's SkinnedMeshRenderer (Unity is not here).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        private Mesh m_SharedMesh;
        private Transform m_RootBone;
        private Transform[] m_Bones = new Transform[0];

        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }
        public Transform rootBone { get { return m_RootBone; } set { m_RootBone = value; } }
        public Transform[] bones { get { return (Transform[])m_Bones.Clone(); } set { m_Bones = value != null ? (Transform[])value.Clone() : new Transform[0]; } }
    }
}
