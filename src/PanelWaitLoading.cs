using UnityEngine;

/// <summary>
/// "Please wait" overlay while a purchase or a video is pending.
/// </summary>
public class PanelWaitLoading : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(false);
    }
}
