// Stand-in for UnityEngine's Input (nothing pressed unless the host says so; Unity is not here).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_NextDown = new HashSet<KeyCode>(), s_NextUp = new HashSet<KeyCode>();
        static Touch[] s_Touches = new Touch[0], s_NextTouches;

        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported => true;
        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static Touch GetTouch(int index) => s_Touches[index];
        public static bool anyKey => s_Held.Count > 0 || s_Down.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;

        public static bool GetKey(KeyCode key) => s_Held.Contains(key) || s_Down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => 0f;
        public static float GetAxisRaw(string axisName) => 0f;
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;

        // host side: a press seen by exactly the next frame (GetKeyDown, GetKey), then released (GetKeyUp the frame after)
        public static void SetKeyDown(KeyCode key) => s_NextDown.Add(key);
        public static void SetKeyHeld(KeyCode key, bool held) { if (held) s_Held.Add(key); else { s_Held.Remove(key); s_NextUp.Add(key); } }
        // host side: the touches the next frame sees (one frame only)
        public static void SetTouches(params Touch[] touches) => s_NextTouches = touches ?? new Touch[0];

        internal static void BeginFrame()
        {
            s_Down.Clear(); s_Down.UnionWith(s_NextDown); s_NextDown.Clear();
            s_Up.Clear(); s_Up.UnionWith(s_NextUp); s_NextUp.Clear();
            s_Touches = s_NextTouches ?? new Touch[0];
            s_NextTouches = null;
        }
        internal static void EndFrame()
        {
            foreach (var k in s_Down) if (!s_Held.Contains(k)) s_NextUp.Add(k);
            s_Down.Clear();
        }
        internal static void Reset()
        {
            s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_NextDown.Clear(); s_NextUp.Clear();
            s_Touches = new Touch[0]; s_NextTouches = null; mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }
}
