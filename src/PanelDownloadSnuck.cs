/*
 * Shows and hides its GameObject through Show and Hide.
 */
using UnityEngine;

public class PanelDownloadSnuck : MonoBehaviour
{

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OpenURL()
    {
    }
}
