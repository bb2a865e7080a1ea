// The host's scene and prefab tables: what each scene file and prefab of the game would hold.
// Serialized references that a table does not set are filled by the engine stand-in while a
// builder runs (see ARCHITECTURE.md).
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Interface.Game.NewItem;
using Survival.Interface.Game.Player;
using Survival.Interface.Menu;
using Survival.Interface.RewardedChest;
using UnityEngine;
using UnityEngine.UI;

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
            // The loot window: a grid of five columns of item icons. It is active at load, so that
            // its OnDestroy takes its listener off when the scene goes.
            var loot = controller.panelLoot;
            loot.grid = loot.Content.gameObject.AddComponent<GridLayoutGroup>();
            loot.grid.constraintCount = 5;
            loot.template.AddComponent<LootItemIconTemplate>();
            loot.template.SetActive(false);
            // The controls: move-mode buttons, build-mode ones and the pet's; the floating stick.
            var joystick = controller.panelInteraction.joystick;
            joystick.BtnMove = new[] { Child<Image>(joystick, "BtnAttack").gameObject, Child<Image>(joystick, "BtnJump").gameObject };
            joystick.BtnBuild = new[] { Child<Image>(joystick, "BtnBuildRotate").gameObject };
            joystick.BtnPet = new[] { Child<Image>(joystick, "BtnPet").gameObject };
            joystick.goAim.SetActive(false);
            var stick = controller.panelInteraction._joystick.AddComponent<PanelJoystick>();
            stick.joystick.transform.SetParent(stick.basejoystick);
            stick.basejoystick.gameObject.SetActive(false);
            // The stat bars with their refill buttons, and the quick-eat button over its food picker.
            Add<SlidersController>("SlidersController").panelAddStat.SetActive(false);
            var food = Add<PanelFood>("PanelFood");
            food.AllFoodIcons = new[] { "Berries", "Meat" }.Select(name => {
                var icon = Child<FoodIcons>(food.panelFood.transform, name);
                icon.FoodName = name;
                icon.FoodImage.sprite = MyLoad.GetIcon(name, false);
                return icon;
            }).ToArray();
            food.CurrentFood = food.AllFoodIcons[0];
            food.imgCurrentFood.sprite = food.CurrentFood.FoodImage.sprite;
            food.panelFood.SetActive(false);
            // The new-item column, with its hidden row.
            var newItem = Add<PanelNewItem>("PanelNewItem");
            newItem.template = Child<PanelNewItemSlotTemplate>(newItem, "Row", true);
            newItem.template.gameObject.SetActive(false);
        },
        ["UI_Offer"] = () => Add<SceneOffer>("SceneOffer"),
        ["UI_Tutorial"] = () => Add<TutorialController>("TutorialController"),
        ["UI_Option"] = () => {
            var option = Add<SceneOption>("SceneOption");
            Engine.Wire(option);
            // The option pages by OptionTabs; the inventory and the map lie in the options screen.
            option.panelOption.groups = new Component[] { option.panelInventory, option.panelCraft, option.panelPet, option.panelMap, option.panelShop }.Select(c => c.gameObject).ToArray();
            option.panelInventory.transform.SetParent(option.panelOption.transform);
            option.panelMap.transform.SetParent(option.panelOption.transform);
            option.panelMap.Zoom.minValue = 1;
            option.panelMap.Zoom.maxValue = 5;
            option.panelMap.Egg.gameObject.AddComponent<Image>();
            option.panelMap.Egg.gameObject.SetActive(false);
            // The inventory: the equipment panel (stats, two hand slots, the list), the ancillary
            // balance and the filter toggle.
            var equipment = Child<PanelPlayer>(option.panelInventory, "PanelPlayer");
            equipment.textInfoName = Enumerable.Range(0, 7).Select(i => Child<Text>(equipment.panelInfo.transform, "Name" + i)).ToArray();
            equipment.textInfoCount = Enumerable.Range(0, 7).Select(i => Child<Text>(equipment.panelInfo.transform, "Count" + i)).ToArray();
            equipment.EquipSlot = new[] { EquipedSlot.RightArm, EquipedSlot.LeftArm }.Select(slot => {
                var view = Child<PanelPlayerEquipSlotTemplate>(equipment, slot.ToString());
                view.slotName = slot;
                return view;
            }).ToArray();
            equipment.emptySlot = Child<PanelPlayerSlotTemplate>(equipment.panelList.transform, "Empty");
            equipment.itemTemplate.AddComponent<PanelPlayerSlotTemplate>();
            equipment.itemTemplate.SetActive(false);
            Child<PanelInventoryAncillaryItem>(option.panelInventory, "Ancillary");
            Child<PanelInventoryFilterToggle>(option.panelInventory, "Filter");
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
            person.tag = "Player";
            person.AddComponent<Rigidbody>().isKinematic = true;
            person.AddComponent<Collider>();
            person.AddComponent<ShootControllerCharacter>();
            person.AddComponent<ThirdPersonCharacter>();
            person.AddComponent<UserControlPerson>();
            Child<MySound>(person.transform, "TakeItem").audio.clip = Resources.Load<AudioClip>("sound/TakeItem");
            return person;
        },
        // A drop box on the ground: a trigger the player walks into.
        ["prefab/DropBox"] = () => {
            var box = new GameObject("DropBox");
            box.AddComponent<Collider>().isTrigger = true;
            box.AddComponent<DropBoxObject>();
            return box;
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
        Add<DropBoxController>("DropBoxController");
        // The Nasatoceratops eggs of the map offer.
        var eggs = Add<CollectingController>("CollectingController").NasatoceratopsEggParent;
        for (int i = 0; i < 2; i++)
            Child<UniqueObject>(eggs, "Egg" + i).transform.position = new Vector3(-40 + 80 * i, 1, 30);
        // A Christmas tree away from the spawn point; standing by it (radius 3) heals.
        var tree = Add<ChristmasTree>("ChristmasTree");
        tree.transform.position = new Vector3(20, 1, 20);
        var treeTrigger = Child<Collider>(tree, "Trigger");
        treeTrigger.isTrigger = true;
        treeTrigger.transform.localScale = Vector3.one * 6;
        treeTrigger.gameObject.AddComponent<ChristmasTreeTrigger>().tree = tree;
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

    // A new object under the parent: a UI one (RectTransform) under a UI parent or when asked.
    private static T Child<T> (Component parent, string name, bool ui = false) where T : Component {
        var child = ui || parent.transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child.AddComponent<T>();
    }

    private static T Add<T> (string name) where T : Component {
        return new GameObject(name).AddComponent<T>();
    }
}
