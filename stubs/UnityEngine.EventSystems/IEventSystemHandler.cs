// Stand-in for UnityEngine.EventSystems' IEventSystemHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
