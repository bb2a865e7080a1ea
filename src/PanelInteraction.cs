using UnityEngine;
using UnityEngine.UI;
using Survival.Interface.Game;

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

    // Lit while a free (ad-paid) gold or sapphire reward waits in the shop.
    public GameObject ShopIndicator;

    /// <summary>
    /// The egg collection's counter, shown once an egg is picked, and the offer of the egg map,
    /// shown while the map is not bought.
    /// </summary>
    public Text collectionCount;
    public GameObject mapNasatoceratopsOffer;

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

    public void CheckAll()
    {
        throw new System.NotImplementedException();
    }

    public void ShowCollection()
    {
        Collection egg = CollectingController.instance.NasatoceratopsEgg;
        collectionCount.text = egg.currentCount + "/" + egg.maxCount;
        collectionCount.gameObject.SetActive(true);
    }

    public void StopGiftTimer()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateDinoIndicator()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateGoldenWeapon()
    {
        throw new System.NotImplementedException();
    }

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
