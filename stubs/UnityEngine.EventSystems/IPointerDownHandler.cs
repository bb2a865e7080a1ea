// Stand-in for UnityEngine.EventSystems' IPointerDownHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
