// Stand-in for UnityEngine.EventSystems' IBeginDragHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
