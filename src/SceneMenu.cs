/*
 * Sets up the main menu: Awake sets English, publishes the instance and initializes the menu
 * panel, then the Zenject context runs once the UI-loaded event fires.
 */
using Survival.Interface.Menu;
using UnityEngine;
using Zenject;

public class SceneMenu : MonoBehaviour {
    public static SceneMenu instance;

    public PanelMenu panelMenu;
    public SceneContext Context;

    private void Awake () {
        Localization.instance.SetLanguage ( "EN", true );
        instance = this;
        panelMenu.Init();
        Events.instance.AddListener<EventUILoaded>(UILoadedListener);
    }

    private void UILoadedListener(EventUILoaded arg)
    {
        Context.Run();
    }

    private void OnDestroy()
    {
        Events.instance.RemoveListener<EventUILoaded>(UILoadedListener);
    }
}
