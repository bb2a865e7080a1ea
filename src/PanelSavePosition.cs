using UnityEngine;

/// <summary>
/// Notice that the bed position was saved: shown on EventSaveBedPosition once Init has run.
/// </summary>
public class PanelSavePosition : MonoBehaviour
{
    public void Init()
    {
        Events.instance.AddListener<EventSaveBedPosition>(SaveBedPositionListener);
        gameObject.SetActive(false);
    }

    private void SaveBedPositionListener(EventSaveBedPosition arg)
    {
        gameObject.SetActive(true);
    }
}
