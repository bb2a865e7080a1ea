// Stand-in for UnityEngine.EventSystems' IPointerUpHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
