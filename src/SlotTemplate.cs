using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the item cells: an icon with a count or a durability bar, on a toggle.
/// </summary>
public class SlotTemplate : MonoBehaviour
{
    public Toggle _thisToogle;
    public Image imgIcon;
    public Text txtCount;
    public Image imgDurability;

    public void SetSprite(Sprite sprite)
    {
        imgIcon.sprite = sprite;
        imgIcon.gameObject.SetActive(sprite != null);
    }

    /// <summary>
    /// Shows the number instead of the durability bar.
    /// </summary>
    public void SetCount(int count)
    {
        imgDurability.gameObject.SetActive(false);
        txtCount.gameObject.SetActive(true);
        txtCount.text = count.ToString();
    }

    /// <summary>
    /// Shows or hides the number.
    /// </summary>
    public void SetCount(bool show)
    {
        txtCount.gameObject.SetActive(show);
    }

    /// <summary>
    /// Shows the durability bar (current of max) instead of the number.
    /// </summary>
    public void SetDurability(int current, int max)
    {
        txtCount.gameObject.SetActive(false);
        imgDurability.gameObject.SetActive(true);
        imgDurability.fillAmount = max > 0 ? (float)current / max : 0f;
    }

    public void SetToogleInteractable(bool value)
    {
        _thisToogle.interactable = value;
    }

    /// <summary>
    /// Empties the cell.
    /// </summary>
    public virtual void HideIcon()
    {
        imgIcon.sprite = null;
        imgIcon.gameObject.SetActive(false);
        txtCount.gameObject.SetActive(false);
        imgDurability.gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
