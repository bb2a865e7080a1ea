// The host's scene and prefab tables: what each scene file and prefab of the game would hold.
// Serialized references that a table does not set are filled by the engine stand-in while a
// builder runs (see ARCHITECTURE.md).
using System;
using System.Collections.Generic;
using Survival.Interface.Menu;
using Survival.Interface.Game.Pet;
using Script.NewIncident;
using Survival.Interface.RewardedChest;
using Survival.Menu;
using Survival.Quest;
using UnityEngine;

public static class Scenes {
    public static readonly Dictionary<string, Action> Table = new Dictionary<string, Action> {
        ["Logo"] = () => Add<Logo>("Logo"),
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
            // The pet's buttons are the tame panel (shown while a pet is out, its behaviour sprites
            // on the switch button); saddling shows the ride panel, whose action button shows the
            // sword sprites.
            var tame = controller.panelInteractionTame;
            controller.DinoButtonTransform = tame.gameObject;
            tame.objRide = new[] { controller.panelInteractionRide.gameObject };
            tame.btnSwichPetType.gameObject.AddComponent<UnityEngine.UI.Image>();
            tame.spritePetType = Array.ConvertAll(Enum.GetNames(typeof(PlayerPetType)), n => Resources.Load<Sprite>("UI/PetType/" + n));
            controller.panelInteractionRide.btnAction.gameObject.AddComponent<UnityEngine.UI.Image>();
        },
        ["UI_Offer"] = () => Add<SceneOffer>("SceneOffer"),
        ["UI_Tutorial"] = () => Add<TutorialController>("TutorialController"),
        ["UI_Option"] = () => {
            var option = Add<SceneOption>("SceneOption");
            Engine.Wire(option);
            // The pet page: its list is the one the tutorial clicks, its entries hide and show the
            // card's buttons; the place page opens when asked.
            var pets = option.panelPet;
            option.panelOption._dodoPanel = pets.content;
            pets.template.selectButton = pets.panelPetTame.selectButton;
            pets.template.WyWatchAds = pets.panelPetTame.WyWatchAdsToUnlock;
            pets.template.gameObject.SetActive(false);
            pets.panelPetTame.panelPetInfoPlace.gameObject.SetActive(false);
        },
        ["UI_Other"] = () => {
            Add<SceneOther>("SceneOther");
            Add<SceneNews>("SceneNews");
        },
        ["UI_Roulette"] = () => Add<SceneRoulette>("SceneRoulette"),
        ["UI_RewardedChest"] = () => Add<RewardedVideoChecker>("RewardedVideoChecker"),
    };

    public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>> {
        ["prefab/Player/PersonCharacter"] = () => {
            var person = new GameObject("PersonCharacter");
            person.AddComponent<UserControlPerson>();
            // The pet-behaviour sound: one clip per PlayerPetType.
            var sound = new GameObject("SwitchPetType").AddComponent<MySound>();
            sound.transform.SetParent(person.transform);
            sound.clips = Array.ConvertAll(Enum.GetNames(typeof(PlayerPetType)), n => Resources.Load<AudioClip>("sound/pet_" + n));
            person.AddComponent<PlayerSound>().switchPetType = sound;
            return person;
        },
        ["prefab/Pet/Lion"] = () => Pet("Lion"),
        ["prefab/Pet/Raptor"] = () => Pet("Raptor"),
        ["prefab/Pet/Pteranodon"] = () => Pet("Pteranodon"),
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
        Add<PetTimerChecker>("PetTimerChecker");
        Add<SpawnBuildingController>("SpawnBuildingController");
        Add<SpawnResourceController>("SpawnResourceController");
        Add<SpawnAnimalController>("SpawnAnimalController");
        var save = Add<SaveManager>("SaveManager");
        save.gameObject.AddComponent<AutoSave>();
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
        Animal(1, 1001, new Vector3(0, 0, 5));
    }

    // A wild animal: its body (tag "Animals"), its controller and the indicator over it (mode and
    // state icons, the HP bar in its holder).
    private static void Animal (int uniqueId, int typeId, Vector3 position) {
        var animal = new GameObject("Animal" + uniqueId, typeof(Collider));
        animal.tag = "Animals";
        animal.transform.position = position;
        var body = animal.AddComponent<AnimalObject>();
        body.uniqueId = uniqueId;
        body.typeId = typeId;
        var indicators = new GameObject("Indicators", typeof(RectTransform)).AddComponent<PanelAnimalIndicators>();
        indicators.transform.SetParent(animal.transform, false);
        indicators.ModeImage.gameObject.AddComponent<UnityEngine.UI.LayoutElement>();
        indicators.StateImage.gameObject.AddComponent<UnityEngine.UI.LayoutElement>();
        var hpBar = new GameObject("HpBar", typeof(RectTransform), typeof(UnityEngine.UI.LayoutElement));
        hpBar.transform.SetParent(indicators.transform, false);
        indicators.HpImage.transform.SetParent(hpBar.transform, false);
        animal.AddComponent<AnimalController>();
    }

    // A creature as the player's pet: its body, its controller (attack range 10 m, squared) and,
    // on a trigger of radius 10 that raycasts ignore, the auto-target collecting the animals near.
    private static GameObject Pet (string name) {
        var pet = new GameObject(name, typeof(Collider), typeof(Rigidbody));
        var controller = pet.AddComponent<PetController>();
        controller.stoppingDistanceSqr = 100;
        var sense = new GameObject("AutoTarget", typeof(Collider));
        sense.layer = 2;
        sense.GetComponent<Collider>().isTrigger = true;
        sense.transform.SetParent(pet.transform);
        sense.transform.localScale = Vector3.one * 20;
        controller.componentManager.autoTarget = sense.AddComponent<PlayerAutoTarget>();
        return pet;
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
