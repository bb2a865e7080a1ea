/*
 * Resets a filter toggle to its configured default each time it is enabled, and swaps the filter
 * icon between its enabled and disabled sprites when the two public methods are called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelInventoryFilterToggle : MonoBehaviour
{
    public Image filterImage;
    public Sprite disabledFilterSprite;
    public Sprite enabledFilterSprite;
    public Toggle toggle;
    public bool byDefaultOn;

    private void OnEnable()
    {
        toggle.isOn = byDefaultOn;
    }

    public void EnableFilerImage()
    {
        filterImage.sprite = enabledFilterSprite;
    }

    public void DisableFilerImage()
    {
        filterImage.sprite = disabledFilterSprite;
    }
}
