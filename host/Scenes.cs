// The host's scene and prefab tables: what each scene file and prefab of the game would hold.
// Serialized references that a table does not set are filled by the engine stand-in while a
// builder runs (see ARCHITECTURE.md).
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Interface.Game.Roulette;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.NewItem;
using Survival.Interface.Game.Player;
using Survival.Interface.Menu;
using Survival.Interface.Game.Pet;
using Script.NewIncident;
using Survival.Interface.RewardedChest;
using Survival.Menu;
using Survival.Quest;
using UnityEngine;
using UnityEngine.UI;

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
            // The loot window wakes before the controller's Awake hides it (PanelLoot.Init), so that
            // its OnDestroy takes its listener off when the scene goes.
            var loot = Add<PanelLoot>("PanelLoot");
            var controller = Add<SceneController>("SceneController");
            Engine.Wire(controller);
            loot.transform.SetParent(controller.transform);
            // The ride panel and the one after a revival wait hidden.
            controller.panelInteractionRide.gameObject.SetActive(false);
            controller.panelAfterResurrect.gameObject.SetActive(false);
            // The loot window: a grid of five columns of item icons.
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
            // Shown once an egg is collected.
            controller.panelInteraction.collectionCount.gameObject.SetActive(false);
            controller.panelInteraction.mapNasatoceratopsOffer.SetActive(false);
            // The countdown to an interstitial while ads are on.
            Add<NoAdsOffer>("NoAdsOffer");
            // The pet's buttons sit in their holder in the tame panel, shown while a pet is out (its
            // behaviour sprites on the switch button); saddling shows the ride panel, whose action
            // button shows the sword sprites.
            var tame = controller.panelInteractionTame;
            controller.DinoButtonTransform.transform.SetParent(tame.transform);
            foreach (Component button in new Component[] { tame.btnSaddle, tame.btnSwichPetType, tame.btnNursePet })
                button.transform.SetParent(controller.DinoButtonTransform.transform);
            controller.DinoButtonTransform.SetActive(false);
            tame.objRide = new[] { controller.panelInteractionRide.gameObject };
            tame.btnSwichPetType.gameObject.AddComponent<UnityEngine.UI.Image>();
            tame.spritePetType = Array.ConvertAll(Enum.GetNames(typeof(PlayerPetType)), n => Resources.Load<Sprite>("UI/PetType/" + n));
            controller.panelInteractionRide.btnAction.gameObject.AddComponent<UnityEngine.UI.Image>();
            Interaction(controller.panelInteraction);
        },
        ["UI_Offer"] = () => {
            // The offer canvas; the offer panel and the tile it copies per offer wait hidden.
            var offer = Add<SceneOffer>("SceneOffer");
            offer.gameObject.AddComponent<Canvas>();
            Engine.Wire(offer);
            offer.PanelOffer.BoxTemplate.gameObject.AddComponent<UniRx.Triggers.ObservablePointerClickTrigger>();
            offer.PanelOffer.BoxTemplate.gameObject.SetActive(false);
            offer.PanelOffer.gameObject.SetActive(false);
        },
        ["UI_Tutorial"] = () => {
            // The tutorial's canvas: its arrow and dark backdrop wait hidden.
            var tutorial = new GameObject("TutorialController", typeof(RectTransform)).AddComponent<TutorialController>();
            tutorial.TutorialArrow.SetActive(false);
            tutorial.TutorialBack.gameObject.SetActive(false);
        },
        ["UI_Option"] = () => {
            // The reward window of purchases, offers and chests, hidden until a reward comes.
            var reward = Add<RewardPanel>("RewardPanel");
            Engine.Wire(reward);
            reward.textRewards.transform.SetParent(reward.panel.transform);
            reward.panel.SetActive(false);
            var option = Add<SceneOption>("SceneOption");
            Engine.Wire(option);
            // The inventory and the map lie in the options screen (its pages: Settings below).
            option.panelInventory.transform.SetParent(option.panelOption.transform);
            option.panelMap.transform.SetParent(option.panelOption.transform);
            // The map's zoom slider, bound to its handler as the scene binds it.
            option.panelMap.Zoom.minValue = 1;
            option.panelMap.Zoom.maxValue = 5;
            option.panelMap.Zoom.onValueChanged.AddListener(v => option.panelMap.ZoomValueChange());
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
            // The pet page: its list is the one the tutorial clicks, its entries hide and show the
            // card's buttons; the place page opens when asked.
            var pets = option.panelPet;
            option.panelOption._dodoPanel = pets.content;
            pets.template.selectButton = pets.panelPetTame.selectButton;
            pets.template.WyWatchAds = pets.panelPetTame.WyWatchAdsToUnlock;
            pets.template.gameObject.SetActive(false);
            pets.panelPetTame.panelPetInfoPlace.gameObject.SetActive(false);
            Shop(option);
            Settings(option);
        },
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
        ["UI_Roulette"] = () => {
            Add<MenuSound>("MenuSound");
            var scene = Add<SceneRoulette>("SceneRoulette");
            Engine.Wire(scene);
            var roulette = scene.panelRoulette;
            roulette.eggs = new[] { Egg(roulette, Currency.GOLD), Egg(roulette, Currency.SAPPHIRE) };
            roulette.gameObject.SetActive(false);
        },
        ["UI_RewardedChest"] = () => {
            // The chest falls over the HUD with its parachute; its panel and backdrop sit on a
            // canvas of their own, off until a click.
            var checker = Add<RewardedVideoChecker>("RewardedVideoChecker");
            checker.CanvasChestPanel = new GameObject("CanvasChestPanel", typeof(Canvas));
            Engine.Wire(checker);
            foreach (Component part in new Component[] { checker.ChestTrigger, checker.ParachuteTrigger, checker.Parachute, checker.Chest })
                part.transform.SetParent(checker.RewardChest);
            checker.ParachutePanel.transform.SetParent(checker.CanvasChestPanel.transform);
            checker.Black.transform.SetParent(checker.CanvasChestPanel.transform);
            checker.ParachutePanel.SetActive(false);
            checker.Black.SetActive(false);
            checker.CanvasChestPanel.SetActive(false);
        },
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
            var takeItem = Child<MySound>(person.transform, "TakeItem");
            takeItem.audio.clip = Resources.Load<AudioClip>("sound/TakeItem");
            // The pet-behaviour sound: one clip per PlayerPetType.
            var sound = Child<MySound>(person.transform, "SwitchPetType");
            sound.clips = Array.ConvertAll(Enum.GetNames(typeof(PlayerPetType)), n => Resources.Load<AudioClip>("sound/pet_" + n));
            var playerSound = person.AddComponent<PlayerSound>();
            playerSound.switchPetType = sound;
            playerSound.takeItem = takeItem;
            return person;
        },
        // A drop box on the ground: a trigger the player walks into.
        ["prefab/DropBox"] = () => {
            var box = new GameObject("DropBox");
            box.AddComponent<Collider>().isTrigger = true;
            box.AddComponent<DropBoxObject>();
            return box;
        },
        // The pooled bullet that a shooting weapon fires.
        ["prefab/Bullet"] = () => new GameObject("Bullet", typeof(Bullet)),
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
        Add<SpawnBuildingController>("SpawnBuildingController");
        Add<SpawnResourceController>("SpawnResourceController");
        Add<SpawnAnimalController>("SpawnAnimalController");
        Add<DropBoxController>("DropBoxController");
        Add<Survival.Timer.TimerChecker>("TimerChecker");
        // A Christmas tree away from the spawn point; standing by it (radius 3) heals.
        var tree = Add<ChristmasTree>("ChristmasTree");
        tree.transform.position = new Vector3(20, 1, 20);
        var treeTrigger = Child<Collider>(tree, "Trigger");
        treeTrigger.isTrigger = true;
        treeTrigger.transform.localScale = Vector3.one * 6;
        treeTrigger.gameObject.AddComponent<ChristmasTreeTrigger>().tree = tree;
        var save = Add<SaveManager>("SaveManager");
        save.gameObject.AddComponent<AutoSave>();
        // The pets' revival timers, which each save writes.
        Add<PetTimerChecker>("PetTimerChecker");
        Add<SceneLoadManager>("SceneLoadManager").SceneList = new List<string>();
        Add<TOD_Sky>("TOD_Sky").gameObject.AddComponent<TOD_Time>();
        // The rain emitter: its first child holds the particle system.
        var rain = Add<RainController>("Rain");
        new GameObject("RainParticles", typeof(ParticleSystem)).transform.SetParent(rain.transform);
        Add<TOD_Weather>("TOD_Weather").rainController = rain;
        World();
        var spawn = new GameObject("SpawnPoint");
        spawn.transform.position = new Vector3(0, 1, 0);
        var island = Add<SceneIsland>("SceneIsland");
        island.Region = region;
        island.SpawnPoint = spawn.transform;
        Animal(2, 1007, new Vector3(0, 0, 5));
    }

    // A wild animal under the animals' spawner: its body (tag "Animals") and animator, its
    // controller and the indicator over it (mode and state icons, the HP bar in its holder).
    private static void Animal (int uniqueId, int typeId, Vector3 position) {
        var animal = new GameObject("Animal" + uniqueId, typeof(Collider), typeof(AnimalAnimator));
        animal.tag = "Animals";
        animal.transform.SetParent(UnityEngine.Object.FindObjectOfType<SpawnAnimalController>().transform);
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

    // An egg of the roulette, with its crack buttons and its own day strip, prize list and take
    // panel under it (hidden, their row templates too).
    private static PanelRouletteEgg Egg (PanelRoulette roulette, Currency currency) {
        var go = new GameObject("Egg" + currency, typeof(Animator));
        go.transform.SetParent(roulette.transform);
        go.SetActive(false);
        var egg = go.AddComponent<PanelRouletteEgg>();
        egg.currency = currency;
        egg.dayAward = Child<PanelRouletteDay>(egg, "dayAward");
        egg.eggInfo = Child<PanelRouletteEggInfo>(egg, "eggInfo");
        egg.panelTake = Child<PanelRouletteTake>(egg, "panelTake");
        Engine.Wire(egg);
        foreach (var name in new[] { "Crash1", "Crash10" })
            roulette.crashButtons = roulette.crashButtons.Append(Child<Button>(go.transform, name)).ToArray();
        var info = egg.eggInfo.panelTemplateRectTransform.gameObject;
        info.AddComponent<PanelRouletteEggInfoTemplate>().panelEggInfo = egg.eggInfo;
        info.SetActive(false);
        egg.eggInfo.gameObject.SetActive(false);
        var take = egg.panelTake.panelTemplateRectTransform.gameObject;
        take.AddComponent<PanelRouletteTakeTemplate>();
        take.SetActive(false);
        egg.panelTake.gameObject.SetActive(false);
        return egg;
    }

    // What the island holds of the world: the sky's parts under it (its daylight, the night's
    // stars, the storm's clouds and its settings file, each pointed at the island's sky: the new
    // sky the stand-in gives each part goes), the rain's sound, the skybox over the sea with a fish
    // in it, a billboard, resources and animals under their spawners (the raptor with its skeleton,
    // whose bones wait hidden under it), and the eggs to collect.
    private static void World () {
        var sky = UnityEngine.Object.FindObjectOfType<TOD_Sky>();
        var daylight = Child<LightAtDay>(sky, "Daylight");
        var stars = Child<ParticleAtNight>(sky, "Stars");
        var clouds = Child<RenderAtWeather>(sky, "StormClouds");
        var file = Child<LoadSkyFromFile>(sky, "SkyFile");
        foreach (Component stray in new Component[] { daylight.sky, stars.sky, clouds.sky, file.sky })
            UnityEngine.Object.DestroyImmediate(stray.gameObject);
        daylight.sky = stars.sky = clouds.sky = file.sky = sky;
        clouds.type = TOD_WeatherType.Storm;
        file.textAsset = Resources.Load<TextAsset>("Sky/Island_1");
        var rainSound = Add<MySound>("RainSound");
        rainSound.audio.clip = Resources.Load<AudioClip>("Sound/Rain");
        UnityEngine.Object.FindObjectOfType<RainController>().sndRain = rainSound;
        var skybox = Add<SkyboxSwap>("Skybox");
        skybox.water.AddComponent<MeshRenderer>();
        Child<FishForce>(skybox.water.transform, "Fish").transform.position = new Vector3(150, -2, 0);
        Add<LookAtCamera>("Billboard").transform.position = new Vector3(5, 2, 10);
        foreach (var side in new[] { "Front", "Back", "Left", "Right", "Up", "Down" })
            skybox.DayTextures.Add(Resources.Load<Texture>("Sky/Day" + side));
        var resources = UnityEngine.Object.FindObjectOfType<SpawnResourceController>().transform;
        Spawned<ResourceObject>(resources, "Tree", 1, 100001, new Vector3(0, 1, 10));
        Spawned<ResourceObject>(resources, "Rock", 2, 200001, new Vector3(10, 1, 0));
        var raptor = Spawned<AnimalObject>(UnityEngine.Object.FindObjectOfType<SpawnAnimalController>().transform, "Raptor", 1001, 1, new Vector3(-10, 1, 0));
        raptor.gameObject.AddComponent<AnimalAnimator>();
        raptor.gameObject.AddComponent<Skeleton>().bones.SetActive(false);
        var eggs = new GameObject("NasatoceratopsEggs").transform;
        for (int i = 0; i < 3; i++)
            Spawned<UniqueObject>(eggs, "Nasatoceratops_Egg", 100011, 1100 + i, new Vector3(20 + i * 5, 1, 20));
        var collecting = new GameObject("CollectingController");
        collecting.SetActive(false);
        collecting.AddComponent<CollectingController>().NasatoceratopsEggParent = eggs;
        collecting.SetActive(true);
    }

    // A world object with its collider, tagged with its name.
    private static T Spawned<T> (Transform parent, string name, int typeId, int uniqueId, Vector3 position) where T : UniqueObject {
        var obj = new GameObject(name, typeof(Collider));
        obj.tag = name;
        obj.transform.SetParent(parent);
        obj.transform.position = position;
        var unique = obj.AddComponent<T>();
        unique.typeId = typeId;
        unique.uniqueId = uniqueId;
        return unique;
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
    // button, with its price and currency beside it, and tick sit in their own holders), the menu's
    // quest list and the hidden add-time popup.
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
        row.CheckCostText.transform.SetParent(row.SkipButton.transform.parent);
        row.CurrencyImage.transform.SetParent(row.SkipButton.transform.parent);
        row.gameObject.SetActive(false);
        var addTime = Add<Survival.Incendent.AddTimePanel>("AddTimePanel");
        addTime.CurrencySprites = new[] { Resources.Load<Sprite>("icon/coin_little"), Resources.Load<Sprite>("icon/SAPPHIRE_little") };
        addTime.gameObject.SetActive(false);
    }

    // The shop page of the options window (OptionTabs: Map 3, Shop 4), hidden until its tab
    // opens: the five item sections, the slot that each place of a currency page copies, and the
    // hidden popups.
    private static void Shop (SceneOption option) {
        var shop = option.panelShop;
        shop.transform.SetParent(option.panelOption.transform);
        shop.gameObject.SetActive(false);
        var item = shop.shopItem;
        item.Sections = new GameObject[5];
        item.imgSections = new Image[5];
        for (int i = 0; i < 5; i++) {
            item.Sections[i] = new GameObject("Section" + i, typeof(Image));
            item.Sections[i].transform.SetParent(item.transform);
            item.imgSections[i] = item.Sections[i].GetComponent<Image>();
        }
        item.panelInventoryIsFull.SetActive(false);
        item.panelSelectItem.goToShop.gameObject.SetActive(false);
        // The slot's views that it shows or hides through their parents, and its two ribbons.
        var slot = shop.shopGold.PageScroller.SlotTemplate;
        slot.gameObject.AddComponent<Button>();
        Nest(slot.RawImageItem, "Model").AddComponent<Image>();
        Nest(slot.DescriptionText, "Description");
        Nest(slot.TimerText, "Timer");
        slot.bestPurchase = new[] { new GameObject("BestPurchase"), new GameObject("BestValue") };
        foreach (var ribbon in slot.bestPurchase) ribbon.transform.SetParent(slot.transform);
    }

    private static GameObject Nest (Component view, string container) {
        var parent = new GameObject(container);
        parent.transform.SetParent(view.transform.parent);
        view.transform.SetParent(parent.transform);
        return parent;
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
