// Stand-in for UnityEngine's Camera (Unity is not here).
using System.Linq;

namespace UnityEngine
{
    // Nothing is drawn; the screen conversions use plain pinhole math.
    public class Camera : Behaviour
    {
        private float m_FieldOfView = 60f;
        private float m_NearClipPlane = 0.3f;
        private float m_FarClipPlane = 1000f;
        private bool m_Orthographic;
        private float m_OrthographicSize = 5f;
        private float m_Depth;
        private int m_CullingMask = -1;
        private RenderTexture m_TargetTexture;
        private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        // The first enabled camera tagged MainCamera; failing that the first enabled camera, then any camera.
        public static Camera main
        {
            get
            {
                // Unity's Camera.main gives null when no enabled camera is tagged MainCamera; the
                // two fallbacks are extra here.
                var all = allCamerasIncludingDisabled;
                return all.FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"))
                    ?? all.FirstOrDefault(c => c.enabled) ?? all.FirstOrDefault();
            }
        }

        private static Camera[] allCamerasIncludingDisabled
        {
            get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().ToArray(); }
        }

        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        public int pixelWidth { get { return Mathf.Max(1, Mathf.RoundToInt((m_TargetTexture != null ? m_TargetTexture.width : Screen.width) * m_Rect.width)); } }
        public int pixelHeight { get { return Mathf.Max(1, Mathf.RoundToInt((m_TargetTexture != null ? m_TargetTexture.height : Screen.height) * m_Rect.height)); } }
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        // There is no screen: rendering draws nothing.
        public void Render() { }

        // Half extents of the view at distance 1 (perspective) or absolute (orthographic).
        private Vector2 HalfExtent(float distance)
        {
            float h = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
            return new Vector2(h * aspect, h);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The viewport offset (rect.x, rect.y) is ignored here; Unity subtracts the camera's
            // pixel-rect origin before mapping.
            float nx = position.x / pixelWidth * 2f - 1f;
            float ny = position.y / pixelHeight * 2f - 1f;
            if (m_Orthographic)
            {
                Vector2 h = HalfExtent(1f);
                var o = transform.position + transform.rotation * new Vector3(nx * h.x, ny * h.y, m_NearClipPlane);
                return new Ray(o, transform.rotation * Vector3.forward);
            }
            Vector2 half = HalfExtent(1f);
            Vector3 dir = transform.rotation * new Vector3(nx * half.x, ny * half.y, 1f);
            return new Ray(transform.position + dir * m_NearClipPlane, dir.normalized);
        }
    }
}
