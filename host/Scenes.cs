// The host's scene and prefab tables: what each scene file and prefab of the game would hold.
// Serialized references that a table does not set are filled by the engine stand-in while a
// builder runs (see ARCHITECTURE.md).
using System;
using System.Collections.Generic;
using Survival.Interface.Menu;
using Script.NewIncident;
using Survival.Interface.RewardedChest;
using Survival.Menu;
using Survival.Quest;
using UnityEngine;

public static class Scenes {
    public static readonly Dictionary<string, Action> Table = new Dictionary<string, Action> {
        ["Logo"] = () => {
            Add<Logo>("Logo");
            Add<DoOnMainThread>("DoOnMainThread");
        },
        ["SceneLoader"] = () => {
            Add<SceneLoading>("SceneLoading");
            Add<SceneLoader>("SceneLoader");
        },
        ["GDPR"] = () => { },
        ["AppodealDemo"] = () => { },
        ["Menu"] = () => {
            Island("Island_1");
            var menu = Add<SceneMenu>("SceneMenu");
            Engine.Wire(menu);
            Engine.Wire(menu.panelMenu);
            // The pixel-mode offer opens only when chosen without the purchase.
            var pixelOffer = menu.panelMenu.transform.Find("PixelOffer").gameObject;
            pixelOffer.AddComponent<Survival.Interface.Menu.MenuOffer>();
            pixelOffer.SetActive(false);
            // The new-game and load panels, two slots each (0: normal, 1: pixel mode).
            var newGame = Add<PanelNewGame>("PanelNewGame");
            newGame.slots = new PanelMenuSlot[] { Slot<PanelNewGameSlot>(newGame.transform, 0), Slot<PanelNewGameSlot>(newGame.transform, 1) };
            var load = Add<PanelLoad>("PanelLoad");
            load.slots = new PanelMenuSlot[] { Slot<PanelLoadSlot>(load.transform, 0), Slot<PanelLoadSlot>(load.transform, 1) };
            Incidents();
        },
        ["Island_1"] = () => Island("Island_1"),
        ["Island_1-Low"] = () => Island("Island_1-Low"),
        ["UI_Controller"] = () => {
            var controller = Add<SceneController>("SceneController");
            Engine.Wire(controller);
            // Shown only while taming or riding.
            controller.panelInteractionTame.gameObject.SetActive(false);
            controller.panelInteractionRide.gameObject.SetActive(false);
            controller.panelAfterResurrect.gameObject.SetActive(false);
            Interaction(controller.panelInteraction);
        },
        ["UI_Offer"] = () => Add<SceneOffer>("SceneOffer"),
        ["UI_Tutorial"] = () => {
            // The tutorial's canvas: its arrow and dark backdrop wait hidden.
            var tutorial = new GameObject("TutorialController", typeof(RectTransform)).AddComponent<TutorialController>();
            tutorial.TutorialArrow.SetActive(false);
            tutorial.TutorialBack.gameObject.SetActive(false);
        },
        ["UI_Option"] = () => Settings(Add<SceneOption>("SceneOption")),
        ["UI_Other"] = () => {
            var other = Add<SceneOther>("SceneOther");
            Add<SceneNews>("SceneNews");
            Engine.Wire(other);
            foreach (Component window in new Component[] { other.panelShare, other.panelAdmin, other.panelBigSystemMsg })
                window.gameObject.SetActive(false);
            // The click sounds, each with its own clip; the last one picks one of the others.
            var clicks = Add<ClickSound>("ClickSound");
            var sounds = new MySound[6];
            for (int i = 0; i < sounds.Length; i++) {
                sounds[i] = new GameObject("Click" + (i + 1)).AddComponent<MySound>();
                sounds[i].transform.SetParent(clicks.transform);
                sounds[i].audio.clip = Resources.Load<AudioClip>("Sound/Click" + (i + 1));
            }
            sounds[5].clips = new[] { sounds[0].audio.clip, sounds[1].audio.clip };
            clicks.click1 = sounds[0];
            clicks.click2 = sounds[1];
            clicks.click3 = sounds[2];
            clicks.click4 = sounds[3];
            clicks.click5 = sounds[4];
            clicks.clickAll = sounds[5];
        },
        ["UI_Roulette"] = () => Add<SceneRoulette>("SceneRoulette"),
        ["UI_RewardedChest"] = () => Add<RewardedVideoChecker>("RewardedVideoChecker"),
    };

    public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>> {
        ["prefab/Player/PersonCharacter"] = () => {
            var person = new GameObject("PersonCharacter");
            person.AddComponent<UserControlPerson>();
            return person;
        },
    };

    /// <summary>
    /// Registers every scene and prefab with the engine stand-in.
    /// </summary>
    public static void Register () {
        foreach (var scene in Table) {
            var build = scene.Value;
            Engine.RegisterScene(scene.Key, s => build());
        }
        Engine.PrefabBuilder = path => Prefabs.TryGetValue(path, out var build) ? build() : null;
    }

    // The island: the objects a region scene holds. The referenced objects come first, so that
    // the scene's roots find them live when their fields are filled.
    private static void Island (string region) {
        var camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        Add<MyPlayer>("MyPlayer");
        Add<TameManager>("TameManager");
        Add<SpawnBuildingController>("SpawnBuildingController");
        Add<SpawnResourceController>("SpawnResourceController");
        Add<SpawnAnimalController>("SpawnAnimalController");
        var save = Add<SaveManager>("SaveManager");
        save.gameObject.AddComponent<AutoSave>();
        // The pets' revival timers, which each save writes.
        Add<Survival.Interface.Game.Pet.PetTimerChecker>("PetTimerChecker");
        Add<SceneLoadManager>("SceneLoadManager").SceneList = new List<string>();
        Add<TOD_Sky>("TOD_Sky").gameObject.AddComponent<TOD_Time>();
        // The rain emitter: its first child holds the particle system.
        var rain = Add<RainController>("Rain");
        new GameObject("RainParticles", typeof(ParticleSystem)).transform.SetParent(rain.transform);
        Add<TOD_Weather>("TOD_Weather").rainController = rain;
        var spawn = new GameObject("SpawnPoint");
        spawn.transform.position = new Vector3(0, 1, 0);
        var island = Add<SceneIsland>("SceneIsland");
        island.Region = region;
        island.SpawnPoint = spawn.transform;
    }

    // The controls' offer panel holds the tutorial's gift (with its shaking image) and the weapon
    // offer; they and the marks on the shop and pet buttons wait hidden. The tutorial's arrow
    // marks: the gift's at the top right, the inventory's at the bottom right.
    private static void Interaction (PanelInteraction interaction) {
        interaction.GiftImage.transform.SetParent(interaction.GiftButton.transform);
        interaction.GiftButton.transform.SetParent(interaction.OfferPanel.transform);
        interaction.GoldenWeapon.transform.SetParent(interaction.OfferPanel.transform);
        foreach (var hidden in new[] { interaction.GiftButton.gameObject, interaction.GoldenWeapon, interaction.ShopIndicator, interaction.DinoIndicator })
            hidden.SetActive(false);
        interaction._giftArrowPosition.SetParent(interaction.GiftButton.transform);
        interaction._giftArrowPosition.position = new Vector3(1700, 900, 0);
        interaction._inventoryArrowPosition.SetParent(interaction.Inventory.transform);
        interaction._inventoryArrowPosition.position = new Vector3(1800, 150, 0);
    }

    // The options window's pages by their toggles (OptionTabs; settings after the shop), the
    // settings' widgets bound to their handlers as the scene binds them, the language flags and a
    // title in the current language; the pet button's icon, which the tutorial shakes, and the
    // close button's arrow mark.
    private static void Settings (SceneOption option) {
        Engine.Wire(option);
        var panel = option.panelOption;
        var settings = option.panelSettings;
        settings.transform.SetParent(panel.transform);
        settings.gameObject.SetActive(false);
        panel.groups = new[] { option.panelInventory.gameObject, option.panelCraft.gameObject, option.panelPet.gameObject,
            option.panelMap.gameObject, option.panelShop.gameObject, settings.gameObject };
        settings.sliderMusic.onValueChanged.AddListener(v => settings.SliderMusic());
        settings.sliderSound.onValueChanged.AddListener(v => settings.SliderSound());
        settings.sliderSensitivity.onValueChanged.AddListener(v => settings.SliderSensitivity());
        settings.sliderAutoDistance.onValueChanged.AddListener(v => settings.SliderAutoDistance());
        settings.toggleAutoTarget.onValueChanged.AddListener(on => settings.ToggleAutoTarget());
        settings.langLocaliz = new[] { Resources.Load<Sprite>("UI/Flags/EN"), Resources.Load<Sprite>("UI/Flags/RU") };
        var title = new GameObject("Title", typeof(UnityEngine.UI.Text));
        title.transform.SetParent(settings.transform);
        title.GetComponent<UnityEngine.UI.Text>().text = "#Settings";
        title.AddComponent<LocalizationStaticText>();
        new GameObject("Icon").transform.SetParent(panel.DinoButton.transform);
        panel._closeArrowPosition.position = new Vector3(1850, 1000, 0);
    }

    private static T Slot<T> (Transform panel, int id) where T : PanelMenuSlot {
        var slot = new GameObject("Slot" + id, typeof(UnityEngine.UI.Button));
        slot.transform.SetParent(panel);
        slot.SetActive(false);
        var view = slot.AddComponent<T>();
        view.id = id;
        slot.SetActive(true);
        return view;
    }

    // The incidents, beside the menu's scene context: the checkers, the installer that binds
    // IncendentChecker, the quest panel with its condition rows (a hidden row template whose skip
    // button and tick sit in their own holders), the menu's quest list and the hidden add-time popup.
    private static void Incidents () {
        Add<IncendentChecker>("IncendentChecker");
        Add<MenuInstaller>("MenuInstaller");
        Add<Survival.Incendent.AtomicActionChecker>("AtomicActionChecker");
        Add<Survival.Incendent.ActionChecker>("ActionChecker");
        Add<MenuQuestContainer>("MenuQuestContainer");
        var quests = Add<QuestPanel>("QuestPanel");
        Engine.Wire(quests);
        var row = quests.Scroll.ConditionBoxTemplate;
        foreach (Component part in new Component[] { row.SkipButton, row.CheckImage }) {
            var holder = new GameObject(part.name + "Holder").transform;
            holder.SetParent(row.transform);
            part.transform.SetParent(holder);
        }
        row.gameObject.SetActive(false);
        var addTime = Add<Survival.Incendent.AddTimePanel>("AddTimePanel");
        addTime.CurrencySprites = new[] { Resources.Load<Sprite>("icon/coin_little"), Resources.Load<Sprite>("icon/SAPPHIRE_little") };
        addTime.gameObject.SetActive(false);
    }

    private static T Add<T> (string name) where T : Component {
        return new GameObject(name).AddComponent<T>();
    }
}
