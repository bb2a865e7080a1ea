// Stand-in for Unity Standard Assets' CrossPlatformInput (not here): Joystick, a touch stick that
// moves within MovementRange of where it started and writes the Horizontal/Vertical virtual axes.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class Joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public enum AxisOption { Both, OnlyHorizontal, OnlyVertical }

        public int MovementRange = 100;
        public AxisOption axesToUse = AxisOption.Both;
        public string horizontalAxisName = "Horizontal";
        public string verticalAxisName = "Vertical";

        private Vector3 m_StartPos;
        private bool m_UseX, m_UseY;
        private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis;
        private CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis;

        private void OnEnable()
        {
            CreateVirtualAxes();
        }

        private void Start()
        {
            m_StartPos = transform.position;
        }

        private void UpdateVirtualAxes(Vector3 value)
        {
            var delta = m_StartPos - value;
            delta.y = -delta.y;
            delta /= MovementRange;
            if (m_UseX) m_HorizontalVirtualAxis.Update(-delta.x);
            if (m_UseY) m_VerticalVirtualAxis.Update(delta.y);
        }

        private void CreateVirtualAxes()
        {
            m_UseX = axesToUse == AxisOption.Both || axesToUse == AxisOption.OnlyHorizontal;
            m_UseY = axesToUse == AxisOption.Both || axesToUse == AxisOption.OnlyVertical;
            // An axis already registered under that name is reused here, whereas the Standard
            // Assets stick always registers its own; OnDisable still removes that shared axis.
            if (m_UseX && !CrossPlatformInputManager.AxisExists(horizontalAxisName))
            {
                m_HorizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
                CrossPlatformInputManager.RegisterVirtualAxis(m_HorizontalVirtualAxis);
            }
            else if (m_UseX)
                m_HorizontalVirtualAxis = CrossPlatformInputManager.VirtualAxisReference(horizontalAxisName);
            if (m_UseY && !CrossPlatformInputManager.AxisExists(verticalAxisName))
            {
                m_VerticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(verticalAxisName);
                CrossPlatformInputManager.RegisterVirtualAxis(m_VerticalVirtualAxis);
            }
            else if (m_UseY)
                m_VerticalVirtualAxis = CrossPlatformInputManager.VirtualAxisReference(verticalAxisName);
        }

        /// <summary>The stick follows the pointer, clamped to MovementRange around its start.</summary>
        public void OnDrag(PointerEventData data)
        {
            Vector3 newPos = Vector3.zero;
            if (m_UseX)
            {
                // The offset stays fractional here; the Standard Assets stick casts it to int
                // before clamping.
                float delta = data.position.x - m_StartPos.x;
                newPos.x = Mathf.Clamp(delta, -MovementRange, MovementRange);
            }
            if (m_UseY)
            {
                float delta = data.position.y - m_StartPos.y;
                newPos.y = Mathf.Clamp(delta, -MovementRange, MovementRange);
            }
            transform.position = new Vector3(m_StartPos.x + newPos.x, m_StartPos.y + newPos.y, m_StartPos.z + newPos.z);
            UpdateVirtualAxes(transform.position);
        }

        public void OnPointerUp(PointerEventData data)
        {
            PointerUp();
        }

        /// <summary>Back to the start position, axes at 0.</summary>
        public void PointerUp()
        {
            transform.position = m_StartPos;
            UpdateVirtualAxes(m_StartPos);
        }

        /// <summary>A press makes the stick's current place its rest position (the floating stick was just shown there).</summary>
        public void OnPointerDown(PointerEventData data)
        {
            // The Standard Assets stick's OnPointerDown is empty.
            m_StartPos = transform.position;
        }

        private void OnDisable()
        {
            if (m_UseX && m_HorizontalVirtualAxis != null) m_HorizontalVirtualAxis.Remove();
            if (m_UseY && m_VerticalVirtualAxis != null) m_VerticalVirtualAxis.Remove();
        }
    }
}
