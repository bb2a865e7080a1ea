/*
 * Shows the player's HP and food and the pet's HP as filled bars, each with an add button that
 * appears below half. The bars refresh on enable and whenever the matching update event fires;
 * listeners are added in OnEnable and removed in OnDisable. An add button first tries an inventory
 * item. If none is found, it opens a panel and remembers which stat was chosen. Confirming that
 * panel plays a rewarded video whose callback fills the stat to its maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidersController : MonoBehaviour
{
    /// <summary>
    /// Vertical distance by which panelBtnAboveSlider moves when the pet's HP pad is hidden.
    /// </summary>
    public float sliderHight;

    public Image HPBar;
    public Image FoodBar;
    public Image petHPBar;

    public GameObject HPAddButton;
    public GameObject FoodAddButton;
    public GameObject petHPAddButton;
    public GameObject petHPPad;
    public GameObject panelAddStat;
    public RectTransform panelBtnAboveSlider;

    /// <summary>
    /// Fill fraction below which an add button is shown.
    /// </summary>
    private const float CRITICAL_VALUE = 0.5f;
    private const float TIME_WAIT = 0.25f;

    /// <summary>
    /// Original anchored position of panelBtnAboveSlider, captured on the first UpdatePetHP call.
    /// </summary>
    private Vector2 BtnAboveSliderPos = Vector2.zero;
    private enumSelectSlider selectSlider = enumSelectSlider.HP;
    private bool BtnAboveSliderPosIsInit = false;


    /// <summary>
    /// Set in Awake; the video callbacks reach the controller through it.
    /// </summary>
    public static SlidersController Instance;
    private enum enumSelectSlider { HP, FOOD, DINO_HP };

    public void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        Events.instance.AddListener<EventUpdateHP>(this.UpdateHPListener);
        Events.instance.AddListener<EventUpdateFood>(this.UpdateFoodListener);
        Events.instance.AddListener<EventTamePetUpdateHP>(this.TamePetUpdateHPListener);

        // Refreshes right away so the bars are current when the controller is shown, not only
        // after the next event.
        UpdateHP();
        UpdateFood();
        UpdatePetHP();
    }

    private void OnDisable()
    {
        Events.instance.RemoveListener<EventUpdateHP>(this.UpdateHPListener);
        Events.instance.RemoveListener<EventUpdateFood>(this.UpdateFoodListener);
        Events.instance.RemoveListener<EventTamePetUpdateHP>(this.TamePetUpdateHPListener);
    }

    private void UpdateHPListener(EventUpdateHP arg)
    {
        UpdateHP();
    }

    private void UpdateFoodListener(EventUpdateFood arg)
    {
        UpdateFood();
    }

    private void TamePetUpdateHPListener(EventTamePetUpdateHP arg)
    {
        UpdatePetHP();
    }

    private void UpdateHP()
    {
        // Fill fraction, e.g. 40 HP of 100 max gives 0.4, which fills 40% of the bar and shows the
        // add button since 0.4 < 0.5.
        float factor = MyPlayer.instance.stats.GetStatValue(StatEnum.HP) / MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_HP);

        HPBar.fillAmount = factor;
        HPAddButton.SetActive(factor < CRITICAL_VALUE);
    }

    private void UpdateFood()
    {
        float factor = MyPlayer.instance.stats.GetStatValue(StatEnum.FOOD) / MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_FOOD);

        FoodBar.fillAmount = factor;
        FoodAddButton.SetActive(factor < CRITICAL_VALUE);
    }

    private void UpdatePetHP()
    {
        // A pet counts as present only while its HP is above zero; otherwise its HP pad is hidden.
        bool tameStatus = MyPlayer.instance.pet.HP > 0;

        petHPPad.SetActive(tameStatus);

        float factor = MyPlayer.instance.pet.HP / MyPlayer.instance.pet.MAX_HP;
        petHPBar.fillAmount = factor;
        petHPAddButton.SetActive(factor < CRITICAL_VALUE);

        if (panelBtnAboveSlider != null)
        {
            //сдвигаем кнопки над шкалой хп игрока при изменений панели приручения
            var pos = panelBtnAboveSlider.anchoredPosition;
            // The first position seen becomes the base, so later shifts are always relative to it
            // and never accumulate.
            if (!BtnAboveSliderPosIsInit)
            {
                BtnAboveSliderPosIsInit = true;
                BtnAboveSliderPos = pos;
            }

            // With no pet the buttons move up by sliderHight, e.g. base y 120 and sliderHight 40
            // give 160; with a pet they return to 120.
            pos.y = tameStatus ? BtnAboveSliderPos.y : BtnAboveSliderPos.y + sliderHight;
            panelBtnAboveSlider.anchoredPosition = pos;
        }
    }

    public void AddHPButton()
    {
        // The button acts only while it is shown, i.e. while HP is below CRITICAL_VALUE.
        if (!HPAddButton.activeSelf) return;

        PlayerItemsTemplate item = MyPlayer.instance.items.GetItemWithStat(StatEnum.HP);
        if (item != null)
            MyPlayer.instance.UseItem(item);
        else //показать кнопки "добавить ХП?"
            ShowPanelAddStatFromReward(enumSelectSlider.HP);
    }

    public void AddFoodButton()
    {
        if (!FoodAddButton.activeSelf) return;

        PlayerItemsTemplate item = MyPlayer.instance.items.GetItemWithStat(StatEnum.FOOD);
        if (item != null)
            MyPlayer.instance.UseItem(item);
        else//показать кнопки "добавить еду?"
            ShowPanelAddStatFromReward(enumSelectSlider.FOOD);
    }

    public void AddPetHPButton()
    {
        if (!petHPAddButton.activeSelf) return;

        // Looks up an inventory item carrying the FOOD stat and applies it to the pet.
        PlayerItemsTemplate item = MyPlayer.instance.items.GetItemWithStat(StatEnum.FOOD);
        if (item != null)
            MyPlayer.instance.UseItemPet(item);
        else//показать кнопки "добавить ХП дино?"
            ShowPanelAddStatFromReward(enumSelectSlider.DINO_HP);
    }

    //показать кнопки "добавить ХП/еду/ХП дино?"
    private void ShowPanelAddStatFromReward(enumSelectSlider clickSlider)
    {
        // Remembers the chosen stat for BtnAddStatYes, which switches on it.
        selectSlider = clickSlider;
        panelAddStat.SetActive(true);
    }

    /// <summary>
    /// Called after a rewarded video. It closes the panel and adds the full MAX_HP amount.
    /// </summary>
    public void RewardVideoAddHp()
    {
        BtnAddStatNo();
        MyPlayer.instance.AddHP("reward_add", MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_HP), false);
    }

    public void RewardVideoAddFood()
    {
        BtnAddStatNo();
        MyPlayer.instance.AddFood(MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_FOOD));
    }

    public void RewardVideoAddDinoHp()
    {
        BtnAddStatNo();
        MyPlayer.instance.pet.AddHP(MyPlayer.instance.pet.MAX_HP);
    }

    //клик по кнопке: игрок добавил ХП/еду/ХП дино из рекламы
    public void BtnAddStatYes()
    {
        // HP and FOOD start a video and close the panel at once. For the pet, showRewardedVideo is
        // tried first. Only if it returns false does the code fall back to PlayVideo and close the
        // panel.
        switch (selectSlider)
        {
            case enumSelectSlider.HP: CytarenSdk.PlayVideo(() => Instance.RewardVideoAddHp()); BtnAddStatNo(); break;
            case enumSelectSlider.FOOD: CytarenSdk.PlayVideo(() => Instance.RewardVideoAddFood()); BtnAddStatNo(); break;
            default: if (!MyAppodeal.showRewardedVideo("Add_Dino_HP", string.Empty)) { CytarenSdk.PlayVideo(() => Instance.RewardVideoAddDinoHp()); BtnAddStatNo(); } break;
        }
    }

    //клик по кнопке: закрыть панель выбора добавления ХП/еды/ХП дино из рекламы
    public void BtnAddStatNo()
    {
        panelAddStat.SetActive(false);
        //проверка панели
        Debug.Log("Close window " + panelAddStat.activeSelf);
    }
}
