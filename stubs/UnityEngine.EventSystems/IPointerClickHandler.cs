// Stand-in for UnityEngine.EventSystems' IPointerClickHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
