using UnityEngine;

/// <summary>
/// Underwater overlay.
/// </summary>
public class PanelUnderwater : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
