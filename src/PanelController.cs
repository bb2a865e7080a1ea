/*
 * Shows or hides its GameObject by toggling its active state.
 */
using UnityEngine;

public class PanelController : MonoBehaviour
{

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
