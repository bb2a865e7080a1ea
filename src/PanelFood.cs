/*
 * Runs a food quick-use button. A short press eats one of the current food; holding it for
 * HoldTime opens a food picker, and the release then applies the choice and closes the picker.
 * Press and release set a flag that a repeating check adds up into hold time; OnEnable starts that
 * check every WAIT_TIME and OnDisable cancels it. Inventory events refresh the shown count. When
 * the current food runs out, the panel switches to another food item or shows an empty slot. Awake
 * stores the component in a static instance.
 */
using UnityEngine;
using UnityEngine.UI;


public class PanelFood : MonoBehaviour
{
    public static PanelFood instance;

    #region private value
    /// <summary>
    /// Polling interval; the hold time is counted in these steps, so the picker opens after about
    /// five ticks.
    /// </summary>
    private const float WAIT_TIME = 0.1f;
    private float holdTimer = 0;
    private const float HoldTime = 0.5f;
    private bool btnFoodIsClick;
    private bool isPanelFoodActive;
    #endregion
    [Header("Food")]
    public GameObject panelFood;
    public FoodIcons CurrentFood;
    public Image imgCurrentFood;
    public GameObject textBack;
    public Text txtCurrentCount;
    public Sprite emptySprite;
    public FoodIcons[] AllFoodIcons;



    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        Events.instance.AddListener<EventItemUpdateCount>(UpdateFoodCount);
        Events.instance.AddListener<EventItemDelete>(UpdateFoodCount);
        InvokeRepeating("PanelFoodRepeating", WAIT_TIME, WAIT_TIME);
    }

    private void OnDisable()
    {
        Events.instance.RemoveListener<EventItemUpdateCount>(UpdateFoodCount);
        Events.instance.RemoveListener<EventItemDelete>(UpdateFoodCount);
        CancelInvoke("PanelFoodRepeating");
    }

    /// <summary>
    /// Takes the first icon whose name matches and refreshes its count before showing it. If no
    /// name matches, the current food is left unchanged.
    /// </summary>
    public void SetCurrentFoodByName(string name)
    {
        foreach (var t in AllFoodIcons)
        {
            if (t.FoodName != name) continue;
            t.UpdateCount();
            SetFood(t);
            break;
        }
    }

    public void FoodBtnDown()
    {
        holdTimer = 0f;
        btnFoodIsClick = true;
    }

    public void FoodBtnUp()
    {
        // The release is ignored entirely while FreeCoinsCtrl.ISColdAD is false.
        if (!FreeCoinsCtrl.ISColdAD)
            return;
        // With the picker closed, the release counts as a short press and eats. With the picker
        // open, the current food is reapplied and the picker closes instead.
        if (!isPanelFoodActive)
        {
            EatFood();
        }
        else
        {
            if (CurrentFood)
                SetFood(CurrentFood);
            isPanelFoodActive = false;
            panelFood.SetActive(false);
        }

        btnFoodIsClick = false;
    }

    private void PanelFoodRepeating()
    {
        if (!btnFoodIsClick)
            return;
        // Held for HoldTime: the food picker opens, and the release then picks and closes it.
        holdTimer += WAIT_TIME;
        // The !isPanelFoodActive check opens the picker only once per hold, even though ticks keep
        // adding time.
        if (holdTimer >= HoldTime && !isPanelFoodActive)
        {
            isPanelFoodActive = true;
            panelFood.SetActive(true);
        }
    }

    /// <summary>
    /// Uses one inventory item matching the current food's name and does nothing if there is none.
    /// </summary>
    private void EatFood()
    {
        if (CurrentFood == null)
            return;
        var item = MyPlayer.instance.items.GetItemWithName(CurrentFood.FoodName);
        if (item == null)
            return;

        MyPlayer.instance.UseItem(item);

        // Checked again because the item listeners below can set CurrentFood to null through
        // UpdateFood and CleanFood.
        if (CurrentFood == null)
            return;
        CurrentFood.UpdateCount();

        // A count of zero means this food is used up, so another food is picked or the slot is
        // cleared.
        if (CurrentFood.FoodCount == 0)
            UpdateFood();
        else
            txtCurrentCount.text = string.Empty + CurrentFood.FoodCount;
    }

    #region EventListener

    /// <summary>
    /// Only updates for the currently shown food matter; other items are ignored.
    /// </summary>
    private void UpdateFoodCount(EventItemUpdateCount ev)
    {
        if (CurrentFood == null)
            return;
        if (ev.item.itemInfo.itemName == CurrentFood.FoodName)
        {
            CurrentFood.UpdateCount();
            if (CurrentFood.FoodCount == 0)
                UpdateFood();
            else
                txtCurrentCount.text = string.Empty + CurrentFood.FoodCount;
        }
    }

    /// <summary>
    /// Same handling as the count update, for an item being deleted.
    /// </summary>
    private void UpdateFoodCount(EventItemDelete ev)
    {
        if (CurrentFood == null)
            return;
        if (ev.item.itemInfo.itemName == CurrentFood.FoodName)
        {
            CurrentFood.UpdateCount();
            if (CurrentFood.FoodCount == 0)
                UpdateFood();
            else
                txtCurrentCount.text = string.Empty + CurrentFood.FoodCount;
        }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Copies the icon sprite and count from the chosen FoodIcons entry, then calls FoodIconExit on
    /// every icon.
    /// </summary>
    private void SetFood(FoodIcons food)
    {
        CurrentFood = food;
        textBack.SetActive(true);
        imgCurrentFood.sprite = food.FoodImage.sprite;
        txtCurrentCount.text = string.Empty + food.FoodCount;

        foreach (var t in AllFoodIcons)
            t.FoodIconExit();
    }

    /// <summary>
    /// Falls back to an inventory item of WeaponType.Food. If its name matches no icon in
    /// AllFoodIcons, the old CurrentFood stays.
    /// </summary>
    private void UpdateFood()
    {
        var food = MyPlayer.instance.items.GetItemType(WeaponType.Food);
        if (food != null)
            SetCurrentFoodByName(food.itemInfo.itemName);
        else
            CleanFood();
    }

    private void CleanFood()
    {
        CurrentFood = null;
        imgCurrentFood.sprite = emptySprite;
        textBack.SetActive(false);
    }

    /// <summary>
    /// Returns an empty string when no food is selected.
    /// </summary>
    public string GetCurrentFoodName()
    {
        if (CurrentFood)
            return CurrentFood.FoodName;

        return string.Empty;
    }

    #endregion
}
