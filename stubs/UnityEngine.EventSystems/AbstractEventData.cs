// Stand-in for UnityEngine.EventSystems' AbstractEventData (Unity is not here).
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual void Reset() { m_Used = false; }
        public virtual void Use() { m_Used = true; }
    }
}
