// Stand-in for UnityEngine.EventSystems' IPointerEnterHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
