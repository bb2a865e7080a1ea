// Stand-in for UnityEngine.EventSystems' IDragHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
