// Stand-in for UnityEngine.EventSystems' EventSystem (Unity is not here).
namespace UnityEngine.EventSystems
{
    // No input module runs here: taps are delivered by the host.
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_CurrentSelected;

        public static EventSystem current
        {
            get
            {
                if (s_Current == null) s_Current = (EventSystem)FindObjectOfType(typeof(EventSystem));
                return s_Current;
            }
            set { s_Current = value; }
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public bool alreadySelecting { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        /// <summary>
        /// Only the field changes here, while Unity also sends the old and new objects deselect and
        /// select events.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting) return;
            alreadySelecting = true;
            m_CurrentSelected = selected;
            alreadySelecting = false;
        }
    }
}
