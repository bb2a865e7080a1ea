using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The screen area behind the controls: while riding, a tap picks the pet's target.
/// </summary>
public class PanelOnPointerEvent : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        PanelInteractionRide ride = SceneController.instance.panelInteractionRide;
        if (ride != null && ride.gameObject.activeInHierarchy)
        {
            ride.OnPointerDown(eventData);
        }
    }
}
