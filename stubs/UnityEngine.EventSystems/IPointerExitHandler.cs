// Stand-in for UnityEngine.EventSystems' IPointerExitHandler (Unity is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
