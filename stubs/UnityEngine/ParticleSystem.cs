// Stand-in for UnityEngine's ParticleSystem (Unity is not here).
namespace UnityEngine
{
    // No particles are simulated: the system holds its play state and module settings.
    // Modules are views, as in Unity: their setters write into the owning system.
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Only a constant is held, while Unity's MinMaxCurve also has curve and two-constant
        /// modes.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        /// <summary>
        /// Only one colour is held, while Unity's MinMaxGradient also supports gradients.
        /// </summary>
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }

            /// <summary>
            /// Only duration is exposed, so m_PlayOnAwake always stays true, while Unity's
            /// MainModule also lets playOnAwake be set.
            /// </summary>
            public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_System;
            internal EmissionModule(ParticleSystem system) { m_System = system; }

            public bool enabled { get { return m_System.m_EmissionEnabled; } set { m_System.m_EmissionEnabled = value; } }
            public MinMaxCurve rate { get { return m_System.m_RateOverTime; } set { m_System.m_RateOverTime = value; } }
        }

        private enum State { Stopped, Playing, Paused }

        private float m_Duration = 5f;
        private bool m_PlayOnAwake = true;
        private bool m_EmissionEnabled = true;
        private MinMaxCurve m_RateOverTime = 10f;
        private State m_State;
        private bool m_StateSet;
        private int m_ParticleCount;

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        public float emissionRate { get { return m_RateOverTime.constant; } set { m_RateOverTime.constant = value; } }

        // Until Play/Stop/Pause is called, a playOnAwake system plays while its object is active, as in Unity.
        private State CurrentState
        {
            get
            {
                if (m_StateSet) return m_State;
                return m_PlayOnAwake && gameObject.activeInHierarchy ? State.Playing : State.Stopped;
            }
        }

        public bool isPlaying { get { return CurrentState == State.Playing; } }
        public bool isStopped { get { return CurrentState == State.Stopped; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { ForEach(withChildren, ps => ps.SetState(State.Playing)); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { ForEach(withChildren, ps => ps.SetState(State.Stopped)); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { ForEach(withChildren, ps => ps.SetState(State.Paused)); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { ForEach(withChildren, ps => ps.m_ParticleCount = 0); }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            bool alive = false;
            ForEach(withChildren, ps => alive |= !ps.isStopped || ps.m_ParticleCount > 0);
            return alive;
        }

        private void SetState(State state)
        {
            m_State = state;
            m_StateSet = true;
            if (state == State.Stopped) m_ParticleCount = 0;
        }

        private void ForEach(bool withChildren, System.Action<ParticleSystem> action)
        {
            if (!withChildren) { action(this); return; }
            foreach (var ps in GetComponentsInChildren<ParticleSystem>(true)) action(ps);
        }
    }
}
