// Stand-in for UnityEngine.UI's ScrollRect (Unity is not here).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // No layout is computed here: the normalized position is kept as state and reported on change.
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public enum MovementType { Unrestricted, Elastic, Clamped }

        private RectTransform m_Content;
        private bool m_Horizontal = true;
        private MovementType m_MovementType = MovementType.Elastic;
        private Vector2 m_Velocity;
        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetNormalizedPosition(new Vector2(value, m_NormalizedPosition.y)); }
        }
        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetNormalizedPosition(new Vector2(m_NormalizedPosition.x, value)); }
        }

        /// <summary>
        /// Listeners run inside the setter here, while Unity reports the change from LateUpdate in
        /// a frame where the content moved.
        /// </summary>
        private void SetNormalizedPosition(Vector2 value)
        {
            if (m_MovementType == MovementType.Clamped) value = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
            if (value == m_NormalizedPosition) return;
            m_NormalizedPosition = value;
            m_OnValueChanged.Invoke(value);
        }
    }
}
