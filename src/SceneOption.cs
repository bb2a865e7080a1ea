/*
 * Hosts the in-game option, settings, inventory, craft, shop, pet and map panels. Awake
 * initializes several of them, then briefly activates the option and inventory panels and hides
 * them again after two end-of-frame waits. The sales checker is enabled and initialized only when
 * the UI-loaded event arrives while this component is enabled, and Escape calls the SDK's quit
 * handler each time it is pressed.
 */
using System.Collections;
using Survival.Interface.Game.Craft;
using Survival.Interface.Game.Inventory;
using Survival.Interface.Game.Pet;
using Survival.Interface.Game.Roulette;
using Survival.Interface.Game.Sales;
using Survival.Interface.Game.Settings;
using Survival.Interface.Game.Shop;
using UnityEngine;
using Survival.Interface.Game;

public class SceneOption : MonoBehaviour
{

    public static SceneOption instance;
    public PanelOption panelOption;
    public PanelSettings panelSettings;
    public PanelInventory panelInventory;
    public PanelCraft panelCraft;
    public PanelShop panelShop;
    public SalesChecker Checker;
    public PanelPet panelPet;
    public PanelMap panelMap;

    private void GetRef(EventUILoaded arg)
    {
        Checker.gameObject.SetActive(true);
        Checker.Init();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("click______escape");
            CytarenSdk.Instance.OnQuitGame();
        }
    }

    private void Awake()
    {
        instance = this;
        panelOption.Init();
        panelShop.shopGold.Init();
        panelShop.SalesAddon.Init();
        panelSettings.Init();
        panelShop.shopGold.PageScroller.InitializePage();
        
        panelOption.gameObject.SetActive(true);
        panelInventory.gameObject.SetActive(true);
        // The panels stay active until two end-of-frame points pass, which gives their components
        // a chance to run Awake, OnEnable and Start before they are hidden.
        StartCoroutine(WaitOneFrame());
    }

    IEnumerator WaitOneFrame()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        panelInventory.gameObject.SetActive(false);
        panelOption.gameObject.SetActive(false);
    }
    private void OnDisable()
    {
        Events.instance.RemoveListener<EventUILoaded>(GetRef);
    }

    private void OnEnable()
    {
        // Paired with OnDisable, so a disabled object misses the UI-loaded event.
        Events.instance.AddListener<EventUILoaded>(GetRef);
    }
}
