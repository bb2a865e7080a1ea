// Stand-in for UnityEngine.UI's LayoutElement (Unity is not here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        private bool m_IgnoreLayout;
        private float m_PreferredWidth = -1f, m_PreferredHeight = -1f;

        public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }

        // In Unity these are empty too: a LayoutElement only holds values for the layout groups.
        public virtual void CalculateLayoutInputHorizontal() { }
    }
}
