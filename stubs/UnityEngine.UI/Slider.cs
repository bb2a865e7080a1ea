// Stand-in for UnityEngine.UI's Slider (Unity is not here).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        private float m_MinValue;
        private float m_MaxValue = 1f;
        private bool m_WholeNumbers;
        private float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>
        /// A new minValue or maxValue re-clamps the value without raising onValueChanged here,
        /// while Unity's Slider raises it when the clamp changes the value.
        /// </summary>
        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, false); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, false); } }

        public virtual float value
        {
            get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value, true); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, value); }
            set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
        }

        // As in Unity: clamped to minValue..maxValue (rounded for wholeNumbers); listeners hear only a change.
        protected virtual void Set(float input, bool sendCallback)
        {
            float num = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) num = Mathf.Round(num);
            if (m_Value == num) return;
            m_Value = num;
            if (sendCallback) onValueChanged.Invoke(num);
        }
    }
}
