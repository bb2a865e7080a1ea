/*
 * A scene singleton holding references to UI panels. Awake sets the instance and initializes four
 * panels; the EventUILoaded listener is added on enable and removed on disable.
 */
using Survival.Interface.Game.AfterResurrect;
using Survival.Interface.Game.Building;
using Survival.Interface.Game.Die;
using Survival.Interface.Game.PlayerChest;
using UnityEngine;

public class SceneController : MonoBehaviour
{
    public static SceneController instance;

    public PanelOnPointerEvent panelOnPointerEvent;
    public PanelController panelController;
    public PanelInteraction panelInteraction;
    public PanelInteractionTame panelInteractionTame;
    public PanelInteractionRide panelInteractionRide;

    public BuildScript buildScript;
    public PanelBuilding panelBuilding;
    public PanelAfterResurrect panelAfterResurrect;
    public PanelDie panelDie;
    public PanelPlayerChest panelPlayerChest;

    public PanelLoot panelLoot;
    public PanelSavePosition panelSavePosition;


    public TargetUI targetUI;
    public PanelUnderwater UnderwaterPanel;

    public Transform CraftButtonTransform;
    public GameObject DinoButtonTransform;
    public GameObject caveEffect;

    public TutorialObjectStruct tutorialObject;

    void GetRef(EventUILoaded arg)
    {

    }
    void Awake()
    {
        // Set before the panel Init calls, so those panels can reach SceneController.instance.
        instance = this;
        panelDie.Init();
        panelPlayerChest.Init();
        panelLoot.Init();
        panelSavePosition.Init();
    }
    void OnDisable()
    {
        Events.instance.RemoveListener<EventUILoaded>(GetRef);
    }
    void OnEnable()
    {
        Events.instance.AddListener<EventUILoaded>(GetRef);
    }

    /// <summary>
    /// Hiding is always allowed; showing is skipped while the joystick is in build mode.
    /// </summary>
    public void EnableDinoButtons(bool show)
    {
        if (!panelInteraction.joystick.isBuild || !show)
        {
            DinoButtonTransform.SetActive(show);
        }
    }
}
