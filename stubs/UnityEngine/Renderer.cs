// Stand-in for UnityEngine's Renderer (Unity is not here).
namespace UnityEngine
{
    // Nothing is drawn: a renderer holds its enabled state and materials as Unity does.
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_Materials = new Material[0];
        private bool[] m_Instanced = new bool[0];

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { SetSlot0(value, false); }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set
            {
                m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
                m_Instanced = new bool[m_Materials.Length];
            }
        }

        // As in Unity: reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0 || m_Materials[0] == null) return null;
                if (!m_Instanced[0]) { Unshare(); m_Materials[0] = Instance(m_Materials[0]); m_Instanced[0] = true; }
                return m_Materials[0];
            }
            set { SetSlot0(value, true); }
        }

        public Material[] materials
        {
            get
            {
                Unshare();
                for (int i = 0; i < m_Materials.Length; i++)
                    if (m_Materials[i] != null && !m_Instanced[i]) { m_Materials[i] = Instance(m_Materials[i]); m_Instanced[i] = true; }
                return (Material[])m_Materials.Clone();
            }
            set
            {
                sharedMaterials = value;
                for (int i = 0; i < m_Instanced.Length; i++) m_Instanced[i] = true;
            }
        }

        private void SetSlot0(Material value, bool instanced)
        {
            if (m_Materials.Length == 0) { m_Materials = new Material[1]; m_Instanced = new bool[1]; }
            else Unshare();
            m_Materials[0] = value;
            m_Instanced[0] = instanced;
        }

        // Arrays are copied before a write, so a copied renderer never shares them with its original.
        private void Unshare()
        {
            m_Materials = (Material[])m_Materials.Clone();
            m_Instanced = (bool[])m_Instanced.Clone();
        }

        private static Material Instance(Material source)
        {
            var copy = new Material(source);
            copy.name = source.name + " (Instance)";
            return copy;
        }
    }
}
