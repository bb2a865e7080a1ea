/*
 * Shows the contents of a dropped box. An EventLootOpenBox fills the grid with one icon per item
 * and opens the panel unless one is already open, setting the pause flags. CheckSlots reserves bag
 * slots against freeSlots as icons are selected. TakeAll or TakeSelected hands the box and items
 * to MyPlayer.GetDropBox, then ClosePanel destroys the icons, empties the lists and clears the
 * pause flags. Init must run before any box event, since it subscribes the listener.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanelLoot : MonoBehaviour
{
    public List<SavePlayerItems> CurrentLootItems = new List<SavePlayerItems>();
    public List<LootItemIconTemplate> CurrentLootIcons = new List<LootItemIconTemplate>();
    public GridLayoutGroup grid;
    public RectTransform Content;
    public Text FreeSlotsCount;
    /// <summary>
    /// Bag slots left after selections. OpenPanel sets it to bag size minus items held, and
    /// CheckSlots then adjusts it.
    /// </summary>
    int freeSlots = 0;
    public GameObject template;
    public Button TakeAllButton;
    public Button TakeAllSelect;
    /// <summary>
    /// Created fresh in OpenPanel, which must run before CheckSlots or ClosePanel use it.
    /// </summary>
    private List<SavePlayerItems> SelectedLootItems;

    private DropBox box;
    private bool isOpen;

    public void Init()
    {
        Events.instance.AddListener<EventLootOpenBox>(ListenerLootOpenBox);
        gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        Events.instance.RemoveListener<EventLootOpenBox>(ListenerLootOpenBox);
    }

    void ListenerLootOpenBox(EventLootOpenBox arg)
    {
        // A second box is ignored while one is open, so its icons and selection are not mixed with
        // the first.
        if (isOpen)
        {
            return;
        }
        // Items go in before OpenPanel, which sizes Content and the take-all button from
        // CurrentLootItems.Count.
        SetLootItems(arg.box);
        OpenPanel();
    }

    public void ClosePanel()
    {
        isOpen = false;
        box = null;

        for (int i = 0; i < CurrentLootIcons.Count; i++)
        {
            Destroy(CurrentLootIcons[i].gameObject);
        }

        SelectedLootItems.Clear();
        CurrentLootIcons.Clear();
        CurrentLootItems.Clear();

        gameObject.SetActive(false);
        MApplication.pause = false;
        MApplication.fullMenu = false;
        WorldEvents.LootClose();

        // Runs after the icons are destroyed, so their assets can be released.
        Resources.UnloadUnusedAssets();
    }

    public void OpenPanel()
    {
        isOpen = true;
        MApplication.pause = true;
        MApplication.fullMenu = true;

        // Height is rows times cell height, with a partial row rounded up: 7 items in 3 columns
        // give 2 + 1 = 3 rows.
        Content.sizeDelta = new Vector2(0,
            Content.GetComponent<GridLayoutGroup>().transform.GetComponent<GridLayoutGroup>().cellSize.y 
            * ((CurrentLootItems.Count / grid.constraintCount) + (((CurrentLootItems.Count % grid.constraintCount) != 0) ? 1 : 0)));

        gameObject.SetActive(true);
        freeSlots = MyPlayer.instance.bag.size - MyPlayer.instance.items.Items.Count;
        FreeSlotsCount.text = Localization.GetText("#FreeSlots") + freeSlots.ToString();
        // Take-all is enabled only if each item could take a slot of its own: 5 free slots with 4
        // items enable it, 3 do not. Stacking is not counted here.
        TakeAllButton.interactable = freeSlots - CurrentLootItems.Count >= 0;

        SelectedLootItems = new List<SavePlayerItems>();
    }

    public void SetLootItems(DropBox box)
    {
        this.box = box;

        SetCurrentLootItems(box.items);
    }

    void SetCurrentLootItems(List<SavePlayerItems> items)
    {
        TakeAllSelect.interactable = false;

        // This only empties the lists; ClosePanel destroys the old icon objects.
        CurrentLootIcons.Clear();
        CurrentLootItems.Clear();
        for (int i = 0; i < items.Count; i++)
        {
            CurrentLootItems.Add(items[i]);
            GameObject obj = Instantiate(template);
            obj.transform.SetParent(Content);
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            ItemTemplate item = ParseObjects.instance.items.GetTemplate(items[i].itemTemplateId);
            Sprite icon = item.GetIcon();
            LootItemIconTemplate itemTemplate = obj.GetComponent<LootItemIconTemplate>();
            // i is the icon's index in both CurrentLootIcons and CurrentLootItems, the pos that
            // CheckSlots indexes with.
            itemTemplate.SetItem(icon, items[i].itemDurability, item.durability, items[i].itemCount, i);
            CurrentLootIcons.Add(itemTemplate);
        }
    }

    /// <summary>
    /// Selecting reserves NewStacks slots when enough are free; otherwise the icon is forced off.
    /// Deselecting returns the same count. The held count is read at click time.
    /// </summary>
    public void CheckSlots(int pos)
    {
        if (!CurrentLootIcons[pos].IsOn)
        {
            SavePlayerItems lootItems = CurrentLootItems[pos];
            ItemTemplate itemTemplate = ParseObjects.instance.items.GetTemplate(lootItems.itemTemplateId);
            int countItemId = MyPlayer.instance.items.GetItemCountByTemplateId(lootItems.itemTemplateId);
            // Works out how many new slots taking this item needs. Both branches must use the same
            // formula so deselecting gives back what selecting took.
            int slots = NewStacks(countItemId, lootItems.itemCount, itemTemplate.max_stack);
            if (freeSlots - slots >= 0)
            {
                freeSlots = freeSlots - slots;
                CurrentLootIcons[pos].SetOn();
                SelectedLootItems.Add(lootItems);
            }
            else
            {
                CurrentLootIcons[pos].SetOff();
            }
        }
        else
        {
            SavePlayerItems lootItems = CurrentLootItems[pos];
            ItemTemplate itemTemplate = ParseObjects.instance.items.GetTemplate(lootItems.itemTemplateId);
            int countItemId = MyPlayer.instance.items.GetItemCountByTemplateId(lootItems.itemTemplateId);
            int slots = NewStacks(countItemId, lootItems.itemCount, itemTemplate.max_stack);
            freeSlots = freeSlots + slots;
            SelectedLootItems.Remove(lootItems);
            CurrentLootIcons[pos].SetOff();
        }
        TakeAllSelect.interactable = SelectedLootItems.Count > 0;
        FreeSlotsCount.text = Localization.GetText("#FreeSlots") + freeSlots.ToString();
    }

    // The stacks that adding count to have opens: those held after, less those held before.
    static int NewStacks(int have, int count, int stack)
    {
        // Integer division rounds down, so adding stack - 1 rounds up. With have 7, count 5 and
        // stack 10: 21/10 - 16/10 = 2 - 1 = 1 new slot. With have 0, count 25: 34/10 - 9/10 = 3.
        // max_stack must be positive.
        return (have + count + stack - 1) / stack - (have + stack - 1) / stack;
    }

    public void TakeAll()
    {
        if(box != null)
            MyPlayer.instance.GetDropBox(box, box.items);
        PlayerSound.TakeItem();
        // Closing runs even when box is null, so the panel still shuts.
        ClosePanel();
    }

    public void TakeSelected()
    {
        if (box != null)
            MyPlayer.instance.GetDropBox(box, SelectedLootItems);
        PlayerSound.TakeItem();
        ClosePanel();
    }
}
