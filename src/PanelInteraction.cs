using System;
using DG.Tweening;
using Survival.Interface.Game;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game controls: joystick, inventory, build, gift and offer buttons and their
/// indicators.
/// </summary>
public class PanelInteraction : MonoBehaviour
{
    public JoystickController joystick;
    public GameObject _joystick;

    public Button Inventory;
    public GameObject OfferPanel;
    public Button GiftButton;
    public Image GiftImage;

    public Transform _giftArrowPosition;
    public Transform _inventoryArrowPosition;

    public GameObject buildButton;

    /// <summary>
    /// The egg collection's counter, shown once an egg is picked, and the offer of the egg map,
    /// shown while the map is not bought.
    /// </summary>
    public Text collectionCount;
    public GameObject mapNasatoceratopsOffer;

    /// <summary>
    /// The weapon offer on the offer panel, and the marks on the shop and pet buttons.
    /// </summary>
    public GameObject GoldenWeapon;
    public GameObject ShopIndicator;
    public GameObject DinoIndicator;

    /// <summary>
    /// Controls for walking on the ground, and those for swimming.
    /// </summary>
    public GameObject[] objGround;
    public GameObject[] objSwim;

    /// <summary>
    /// Back on the ground: the walking controls show and the swimming ones hide.
    /// </summary>
    public void OnGroundEnter()
    {
        foreach (GameObject obj in objGround)
            obj.SetActive(true);
        foreach (GameObject obj in objSwim)
            obj.SetActive(false);
    }

    public void BuildButtonOn()
    {
        buildButton.SetActive(true);
    }

    public void BuildButtonOff()
    {
        buildButton.SetActive(false);
    }

    /// <summary>
    /// Brings the controls in line with the player: the pet's buttons show while a pet is out.
    /// </summary>
    public void CheckAll()
    {
        SceneController.instance.EnableDinoButtons(SceneIsland.instance.tameManager.Pet != null);
    }

    public void ShowCollection()
    {
        Collection egg = CollectingController.instance.NasatoceratopsEgg;
        collectionCount.text = egg.currentCount + "/" + egg.maxCount;
        collectionCount.gameObject.SetActive(true);
    }

    /// <summary>
    /// The gift button: the tutorial's gift (the start items) is taken, and the tutorial points
    /// at the inventory.
    /// </summary>
    public void GiftClick()
    {
        if (AdvanceTutorial(TutorialController.TutorialSteps.Gift, TutorialController.TutorialSteps.Inventory))
            GiftButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// The inventory button: the options window on its inventory page; in the tutorial the pet
    /// button is pointed at next.
    /// </summary>
    public void InventoryClick()
    {
        SceneOption.instance.panelOption.ShowGroup(OptionTabs.Inventory);
        AdvanceTutorial(TutorialController.TutorialSteps.Inventory, TutorialController.TutorialSteps.DinoInventory);
    }

    // Moves an active tutorial on when it is at the step that this click ends.
    private static bool AdvanceTutorial(TutorialController.TutorialSteps from, TutorialController.TutorialSteps to)
    {
        TutorialController tutorial = TutorialController.instance;
        if (!tutorial.IsActive || tutorial.TutorialStep != from)
            return false;
        tutorial.SetStep(to);
        return true;
    }

    /// <summary>
    /// Stops the gift's endless shake, so that no loop outlives the game when it is left.
    /// </summary>
    public void StopGiftTimer()
    {
        GiftImage.transform.DOKill();
    }

    /// <summary>
    /// The pet button is marked while the player holds what taming a pet not yet tamed takes.
    /// </summary>
    public void UpdateDinoIndicator()
    {
        MyPlayer player = MyPlayer.instance;
        DinoIndicator.SetActive(Array.Exists(ParseObjects.instance.npcs.Templates, npc =>
            npc.tame.count > 0 && !player.petCollection.isTame(npc.name)
            && player.items.GetItemCountByTemplateId(npc.tame.item) >= npc.tame.count));
    }

    /// <summary>
    /// The weapon offer shows while the shop offers a tool that the player lacks.
    /// </summary>
    public void UpdateGoldenWeapon()
    {
        SpectialOfferType offer = SceneOption.instance.panelShop.CheckSpecialOffer();
        GoldenWeapon.SetActive(offer == SpectialOfferType.Axe || offer == SpectialOfferType.PickAxe);
    }

    /// <summary>
    /// The shop button is marked while a free gold or sapphire reward waits there.
    /// </summary>
    public void UpdateIndicator()
    {
        ShopIndicator.SetActive(SceneOption.instance.panelShop.CheckShopIndicator());
    }

    /// <summary>
    /// The shop button: the options window on its shop page.
    /// </summary>
    public void ShopButtonClick()
    {
        SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
    }

    /// <summary>
    /// The special-offer button: the shop on the offer that suits the player now
    /// (PanelShop.CheckSpecialOffer).
    /// </summary>
    public void SpecialOfferClick()
    {
        var shop = SceneOption.instance.panelShop;
        SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
        shop.OpenSpecialOffer(shop.CheckSpecialOffer());
    }

    public void UpdateMapNasatoceratopsOffer()
    {
        mapNasatoceratopsOffer.SetActive(!Balance.eggMap);
    }
}
