// Stand-in for UnityEngine's AudioSource (Unity is not here).
namespace UnityEngine
{
    // No sound is made: the source keeps its settings and knows whether its clip is still playing.
    public class AudioSource : Behaviour
    {
        private AudioClip m_Clip;
        private float m_Volume = 1f;
        private float m_Pitch = 1f;
        private bool m_Loop;
        private bool m_Playing;
        private bool m_Paused;
        private float m_StartTime;
        private float m_PausedAt;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

        // Playing lasts the clip's length (scaled by pitch) unless looping; audio time ignores timeScale.
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || m_Clip == null) return false;
                if (m_Loop || m_Clip.length <= 0f || m_Pitch == 0f) return true;
                if (Time.unscaledTime - m_StartTime < m_Clip.length / Mathf.Abs(m_Pitch)) return true;
                m_Playing = false;
                return false;
            }
        }

        public float time
        {
            get
            {
                if (!isPlaying && !m_Paused) return 0f;
                float t = ((m_Paused ? m_PausedAt : Time.unscaledTime) - m_StartTime) * Mathf.Abs(m_Pitch);
                return m_Clip != null && m_Clip.length > 0f ? t % m_Clip.length : t;
            }
        }

        public void Play()
        {
            if (m_Clip == null) return;
            m_Playing = true;
            m_Paused = false;
            m_StartTime = Time.unscaledTime;
        }

        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); m_StartTime += delay; }
        public void Stop() { m_Playing = false; m_Paused = false; }

        public void Pause()
        {
            if (!isPlaying) return;
            m_Paused = true;
            m_PausedAt = Time.unscaledTime;
        }
    }
}
