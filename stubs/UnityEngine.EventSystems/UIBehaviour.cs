// Stand-in for UnityEngine.EventSystems' UIBehaviour (Unity is not here).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}
