using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item in the loot window: icon, durability or count, and whether it is picked.
/// </summary>
public class LootItemIconTemplate : MonoBehaviour
{
    public Image imgIcon;
    public Image imgDurability;
    public Text txtCount;
    public GameObject objSelect;

    private int index;

    public bool IsOn { get; private set; }

    /// <summary>
    /// Shows the item; a stack shows its count, a single tool its durability.
    /// </summary>
    public void SetItem(Sprite icon, int durability, int maxDurability, int count, int index)
    {
        this.index = index;
        imgIcon.sprite = icon;
        bool showDurability = count <= 1 && maxDurability > 0;
        imgDurability.gameObject.SetActive(showDurability);
        if (showDurability)
        {
            imgDurability.fillAmount = (float)durability / maxDurability;
        }
        txtCount.gameObject.SetActive(!showDurability);
        txtCount.text = count.ToString();
        SetOff();
    }

    public void SetOn()
    {
        IsOn = true;
        objSelect.SetActive(true);
    }

    public void SetOff()
    {
        IsOn = false;
        objSelect.SetActive(false);
    }

    /// <summary>
    /// A tap picks or unpicks the item; the loot window counts the free slots.
    /// </summary>
    public void Click()
    {
        SceneController.instance.panelLoot.CheckSlots(index);
    }
}
