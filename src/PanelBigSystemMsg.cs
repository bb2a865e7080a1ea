/*
 * Shows a large system message whenever an EventBigSystemMsg is raised; Init must be called to
 * subscribe, and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;


public class PanelBigSystemMsg : MonoBehaviour
{
    public Text textMsg;

    public void Init()
    {
        Events.instance.AddListener<EventBigSystemMsg>(SystemMsgListener);
    }

    private void OnDestroy()
    {
        Events.instance.RemoveListener<EventBigSystemMsg>(SystemMsgListener);
    }

    private void SystemMsgListener(EventBigSystemMsg arg)
    {
        Show(arg.msg);
    }

    public void Show(string msg)
    {
        // Unity's overloaded == treats a destroyed component as null, so a late event reaching a
        // destroyed panel does nothing.
        if (this == null)
        {
            return;
        }

        textMsg.text = msg;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (this == null)
        {
            return;
        }

        gameObject.SetActive(false);
    }
}
