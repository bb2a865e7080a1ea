// Stand-in for UnityEngine's Input (nothing pressed unless the host says so; Unity is not here).
namespace UnityEngine
{
    public static class Input
    {
        static readonly Touch[] s_Touches = new Touch[0];

        /// <summary>
        /// Unity's mousePosition is read-only and follows the pointer; here the host sets it, and
        /// Reset puts it back to zero.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static Touch GetTouch(int index) => s_Touches[index];

        /// <summary>
        /// Every key, axis and button reads as idle here, whatever name is passed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => false;
        public static float GetAxis(string axisName) => 0f;
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }
}
