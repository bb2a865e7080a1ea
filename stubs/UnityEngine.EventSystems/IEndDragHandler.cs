// Stand-in for UnityEngine.EventSystems' IEndDragHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
