// Stand-in for UnityEngine's ParticleSystem (Unity is not here).
namespace UnityEngine
{
    // No particles are simulated: the system holds its play state and module settings.
    // Modules are views, as in Unity: their setters write into the owning system.
    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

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

            public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
            public bool loop { get { return m_System.m_Loop; } set { m_System.m_Loop = value; } }
            public bool playOnAwake { get { return m_System.m_PlayOnAwake; } set { m_System.m_PlayOnAwake = value; } }
            public MinMaxCurve startLifetime { get { return m_System.m_StartLifetime; } set { m_System.m_StartLifetime = value; } }
            public MinMaxCurve startSpeed { get { return m_System.m_StartSpeed; } set { m_System.m_StartSpeed = value; } }
            public MinMaxCurve startSize { get { return m_System.m_StartSize; } set { m_System.m_StartSize = value; } }
            public MinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
            public float simulationSpeed { get { return m_System.m_SimulationSpeed; } set { m_System.m_SimulationSpeed = value; } }
            public int maxParticles { get { return m_System.m_MaxParticles; } set { m_System.m_MaxParticles = value; } }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_System;
            internal EmissionModule(ParticleSystem system) { m_System = system; }

            public bool enabled { get { return m_System.m_EmissionEnabled; } set { m_System.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return m_System.m_RateOverTime; } set { m_System.m_RateOverTime = value; } }
            public MinMaxCurve rate { get { return m_System.m_RateOverTime; } set { m_System.m_RateOverTime = value; } }
            public float rateOverTimeMultiplier { get { return m_System.m_RateOverTime.constant; } set { m_System.m_RateOverTime.constant = value; } }
        }

        private enum State { Stopped, Playing, Paused }

        private float m_Duration = 5f;
        private bool m_Loop = true;
        private bool m_PlayOnAwake = true;
        private MinMaxCurve m_StartLifetime = 5f;
        private MinMaxCurve m_StartSpeed = 5f;
        private MinMaxCurve m_StartSize = 1f;
        private MinMaxGradient m_StartColor = Color.white;
        private float m_SimulationSpeed = 1f;
        private int m_MaxParticles = 1000;
        private bool m_EmissionEnabled = true;
        private MinMaxCurve m_RateOverTime = 10f;
        private State m_State;
        private bool m_StateSet;
        private int m_ParticleCount;

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        public float emissionRate { get { return m_RateOverTime.constant; } set { m_RateOverTime.constant = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public int particleCount { get { return m_ParticleCount; } }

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
        public bool isPaused { get { return CurrentState == State.Paused; } }
        public bool isStopped { get { return CurrentState == State.Stopped; } }
        public bool isEmitting { get { return isPlaying && m_EmissionEnabled; } }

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

        public void Emit(int count)
        {
            m_ParticleCount = Mathf.Min(m_MaxParticles, m_ParticleCount + Mathf.Max(0, count));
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
