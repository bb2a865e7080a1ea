using UnityEngine;

/// <summary>
/// Developer panel.
/// </summary>
public class PanelAdmin : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
