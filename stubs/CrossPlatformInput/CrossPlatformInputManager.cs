// Stand-in for Unity Standard Assets' CrossPlatformInput (not here): CrossPlatformInputManager,
// named virtual axes and buttons kept in dictionaries (touch controls write them, game code reads).
using System;
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, VirtualAxis> _axes = new Dictionary<string, VirtualAxis>();
        private static readonly Dictionary<string, VirtualButton> _buttons = new Dictionary<string, VirtualButton>();

        public static bool AxisExists(string name) { return _axes.ContainsKey(name); }

        public static void RegisterVirtualAxis(VirtualAxis axis)
        {
            // A name already taken throws here, whereas the Standard Assets manager logs an error
            // and keeps the axis it already has.
            if (_axes.ContainsKey(axis.name))
                throw new InvalidOperationException("There is already a virtual axis named " + axis.name + " registered.");
            _axes.Add(axis.name, axis);
        }

        public static void UnRegisterVirtualAxis(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            _axes.Remove(name);
        }

        public static void UnRegisterVirtualButton(string name)
        {
            _buttons.Remove(name);
        }

        public static VirtualAxis VirtualAxisReference(string name)
        {
            VirtualAxis a;
            return _axes.TryGetValue(name, out a) ? a : null;
        }

        /// <summary>The axis value (0 for an axis nobody registered).</summary>
        public static float GetAxis(string name) { return GetAxis(name, false); }

        private static float GetAxis(string name, bool raw)
        {
            VirtualAxis a;
            // An unknown name gives 0, and Unity's Input axes are never read here, unlike the
            // Standard Assets standalone mode, which reads Input.GetAxis.
            if (!_axes.TryGetValue(name, out a)) return 0f;
            return raw ? a.GetValueRaw : a.GetValue;
        }

        /// <summary>Sets an axis, registering it on first use.</summary>
        public static void SetAxis(string name, float value)
        {
            VirtualAxis a;
            if (!_axes.TryGetValue(name, out a))
            {
                a = new VirtualAxis(name);
                _axes.Add(name, a);
            }
            a.Update(value);
        }

        /// <summary>
        /// Nothing here adds to _buttons or presses a VirtualButton, so all three button queries
        /// give false; the Standard Assets buttons have Pressed and Released.
        /// </summary>
        public static bool GetButton(string name)
        {
            VirtualButton b;
            return _buttons.TryGetValue(name, out b) && b.GetButton;
        }

        public static bool GetButtonDown(string name)
        {
            VirtualButton b;
            return _buttons.TryGetValue(name, out b) && b.GetButtonDown;
        }

        public static bool GetButtonUp(string name)
        {
            VirtualButton b;
            return _buttons.TryGetValue(name, out b) && b.GetButtonUp;
        }

        public class VirtualAxis
        {
            public string name { get; private set; }
            public bool matchWithInputManager { get; private set; }
            private float m_Value;

            public VirtualAxis(string name) : this(name, true) { }

            public VirtualAxis(string name, bool matchToInputSettings)
            {
                this.name = name;
                matchWithInputManager = matchToInputSettings;
            }

            /// <summary>Removes this axis from the manager.</summary>
            public void Remove()
            {
                UnRegisterVirtualAxis(name);
            }

            public void Update(float value)
            {
                m_Value = value;
            }

            public float GetValue { get { return m_Value; } }
            public float GetValueRaw { get { return m_Value; } }
        }

        /// <summary>A button: pressed/released by touch controls, Down/Up true in the frame of the change.</summary>
        public class VirtualButton
        {
            public string name { get; private set; }
            private int m_LastPressedFrame = -5;
            private int m_ReleasedFrame = -5;
            private bool m_Pressed;

            public VirtualButton(string name)
            {
                this.name = name;
            }

            public void Remove()
            {
                UnRegisterVirtualButton(name);
            }

            public bool GetButton { get { return m_Pressed; } }
            public bool GetButtonDown { get { return m_LastPressedFrame == UnityEngine.Time.frameCount; } }
            public bool GetButtonUp { get { return m_ReleasedFrame == UnityEngine.Time.frameCount; } }
        }
    }
}
