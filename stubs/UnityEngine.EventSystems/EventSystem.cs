// Stand-in for UnityEngine.EventSystems' EventSystem (Unity is not here).
namespace UnityEngine.EventSystems
{
    // No input module runs here: taps are delivered by the host (see ExecuteEvents).
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_CurrentSelected;
        private GameObject m_FirstSelected;

        public static EventSystem current
        {
            get
            {
                if (s_Current == null) s_Current = (EventSystem)FindObjectOfType(typeof(EventSystem));
                return s_Current;
            }
            set { s_Current = value; }
        }

        public bool sendNavigationEvents { get; set; } = true;
        public int pixelDragThreshold { get; set; } = 10;
        public GameObject firstSelectedGameObject { get { return m_FirstSelected; } set { m_FirstSelected = value; } }
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public bool alreadySelecting { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting) return;
            alreadySelecting = true;
            m_CurrentSelected = selected;
            alreadySelecting = false;
        }

        // No pointer is ever over the UI here: there is no screen.
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}
