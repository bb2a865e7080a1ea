/*
 * Shows a floating joystick where the pointer first touches the panel and forwards drags to it.
 * Release hides it after 0.1 s. A new press within that delay cancels the hide and, because isShow
 * is still true, leaves the joystick where it was.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public class PanelJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public Transform basejoystick;
    public Joystick joystick;
    public bool isShow = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        CancelInvoke("PointerUp");
        if (isShow)
        {
            return;
        }
        isShow = true;
        basejoystick.position = eventData.position;
        basejoystick.gameObject.SetActive(true);
        joystick.OnPointerDown(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Invoke("PointerUp", 0.1f);
    }

    public void PointerUp()
    {
        isShow = false;
        joystick.PointerUp();
        basejoystick.gameObject.SetActive(false);
    }

    public void OnDrag(PointerEventData data)
    {
        joystick.OnDrag(data);
    }

    public void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            // Calls PointerUp directly, without the delay, so the joystick hides and resets at
            // once when focus is lost.
            PointerUp();
        }
    }
}
