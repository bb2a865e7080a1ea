using System.Collections.Generic;
using System.Linq;
using Survival.Save;
using UnityEngine;

/// <summary>
/// The player's live state: items, pets, stats, bed and the save/load of all of it.
/// </summary>
public class MyPlayer : MonoBehaviour {
    public static MyPlayer instance;

    // The UI boot chain (SceneLoadManager.Start) runs only while this is true; each load of the
    // island brings a fresh player, so it starts in the menu.
    public bool inMenu = true;

    public PlayerPet pet = new PlayerPet();
    public PlayerPetCollection petCollection = new PlayerPetCollection();
    public PlayerItems items = new PlayerItems();
    public PlayerBag bag = new PlayerBag();
    public PlayerStats stats = new PlayerStats();
    public PlayerStatistic statistic = new PlayerStatistic();
    public GameDifficult difficult = new GameDifficult();
    public PlayerAnimals animals = new PlayerAnimals();

    public Vector3 savePosition;
    public Quaternion saveRotation = Quaternion.identity;
    // Vector3.zero: no bed / no grave.
    public Vector3 bedPosition;
    public string bedRegion = string.Empty;
    public Vector3 diePosition;
    public string dieRegion = string.Empty;

    // The tutorial's gift to a new game: the tools, and berries enough to tame the first pet.
    private static readonly ShopTemplateActionsItems[] StartItems = {
        new ShopTemplateActionsItems("Primal_Axe"),
        new ShopTemplateActionsItems("Primal_Pickaxe"),
        new ShopTemplateActionsItems("Berries") { amount = 5 }
    };

    private void Awake () {
        instance = this;
    }

    #region Save and load

    /// <summary>
    /// Writes the player's own data: inventory, stats, pets, bed/grave, position and statistics.
    /// Slot -1, or inMenu (the menu's backdrop, an island still loading), means no game is open,
    /// so there is nothing to write.
    /// </summary>
    public void SaveMainData () {
        if (SaveController.CurrentSlot < 0 || inMenu) {
            return;
        }
        SaveInventory();
        ParseObjects.instance.Stats = new SaveStats { playerStats = stats.playerStats };
        ParseObjects.instance.Pets = new PetsData { PetCollection = new SavePlayerPetCollection(petCollection) };

        SaveTemp temp = ParseObjects.instance.Temp;
        temp.bedPosition = bedPosition;
        temp.bedRegion = bedRegion;
        temp.diePosition = diePosition;
        temp.dieRegion = dieRegion;
        // Without the pixel mode's suffix: the scene loaders add it back.
        temp.playerRegion = SceneIsland.instance.Region.Replace("-Low", string.Empty);
        temp.PlayerPet = new SavePlayerPet(pet);
        FindObjectOfType<TOD_Weather>().SaveTo(temp);
        ParseObjects.instance.Temp = temp;

        if (UserControlPerson.instance != null) {
            savePosition = UserControlPerson.instance.position;
            saveRotation = UserControlPerson.instance.rotation;
        }
        ParseObjects.instance.PlayerPosition = new SavePlayerPosition {
            playerPosition = savePosition,
            playerRotation = saveRotation
        };
        ParseObjects.instance.PlayerStatistic = new SavePlayerStatistic(statistic, difficult);
    }

    /// <summary>
    /// Writes the world the player changed: buildings, drop boxes, chests and despawned resources.
    /// Slot -1, or inMenu (the menu's backdrop, an island still loading), means no game is open,
    /// so there is nothing to write.
    /// </summary>
    public void SaveTrashData () {
        if (SaveController.CurrentSlot < 0 || inMenu) {
            return;
        }
        SaveBuildings();
        ParseObjects.instance.Chests = ParseObjects.instance.Chests;
        ParseObjects.instance.DespawnedResources = ParseObjects.instance.DespawnedResources;
    }

    public void Save () {
        SaveMainData();
        SaveTrashData();
    }

    public void SaveInventory () {
        ParseObjects.instance.ItemsSave = new SaveItems { bagSize = bag.size, Items = new List<PlayerItemsTemplate>(items.Items) };
    }

    public void SaveBuildings () {
        ParseObjects.instance.Buildings = ParseObjects.instance.Buildings;
    }

    /// <summary>
    /// Reads the current slot's save: inventory with its equipment, stats, pets, bed and grave,
    /// position, statistics and difficulty.
    /// </summary>
    public void Load () {
        SaveItems saveItems = ParseObjects.instance.ItemsSave;
        bag.size = saveItems.bagSize;
        items.Items = new List<PlayerItemsTemplate>(saveItems.Items);
        stats = new PlayerStats(ParseObjects.instance.Stats.playerStats);
        petCollection = ParseObjects.instance.Pets.PetCollection.GetCollection();

        SaveTemp temp = ParseObjects.instance.Temp;
        bedPosition = temp.bedPosition;
        bedRegion = temp.bedRegion ?? string.Empty;
        diePosition = temp.diePosition;
        dieRegion = temp.dieRegion ?? string.Empty;
        pet = temp.PlayerPet.GetPet();
        FindObjectOfType<TOD_Weather>().LoadFrom(temp);

        SavePlayerPosition position = ParseObjects.instance.PlayerPosition;
        savePosition = position.playerPosition;
        saveRotation = position.playerRotation;

        SavePlayerStatistic savedStatistic = ParseObjects.instance.PlayerStatistic;
        statistic = savedStatistic.GetStatistic();
        difficult = savedStatistic.Difficult ?? new GameDifficult();
        UpdateStats();
        WorldEvents.UpdateAimCircle();
    }

    /// <summary>
    /// Empties the inventory, stats, tamed pets, statistics, bed and grave.
    /// </summary>
    public void Clear () {
        items = new PlayerItems();
        bag = new PlayerBag();
        stats = new PlayerStats();
        statistic = new PlayerStatistic();
        petCollection = new PlayerPetCollection();
        bedPosition = Vector3.zero;
        bedRegion = string.Empty;
        diePosition = Vector3.zero;
        dieRegion = string.Empty;
    }

    /// <summary>
    /// Starts the slot afresh, out of the menu so that it saves: a new temp record, and the
    /// difficulty chosen in the menu, which the menu saved with the slot's statistics.
    /// </summary>
    public void NewGame () {
        inMenu = false;
        difficult = ParseObjects.instance.PlayerStatistic.Difficult ?? new GameDifficult();
        ParseObjects.instance.Temp = new SaveTemp();
    }

    #endregion

    #region Stats

    /// <summary>
    /// Recomputes the stats from the equipped items and refreshes the bars.
    /// </summary>
    public void UpdateStats () {
        stats.SetStats(stats.CalculateStats(items.Items.FindAll(x => x.isEquipped)));
        Events.instance.Raise(new EventUpdateHP());
        Events.instance.Raise(new EventUpdateFood());
    }

    /// <summary>
    /// Adds HP (negative: takes it), kept within 0..MAX_HP.
    /// </summary>
    public void AddHP (string reason, float value, bool showEffect) {
        bool alive = stats.GetStatValue(StatEnum.HP) > 0f;
        float hp = Mathf.Clamp(stats.GetStatValue(StatEnum.HP) + value, 0f, stats.GetStatValue(StatEnum.MAX_HP));
        stats.SetStatValue(StatEnum.HP, hp);
        Events.instance.Raise(new EventUpdateHP());
        if (alive && hp <= 0f) {
            statistic.AddDeads();
            Events.instance.Raise(new EventPlayerDie());
        }
    }

    /// <summary>
    /// Adds food, kept within 0..MAX_FOOD.
    /// </summary>
    public void AddFood (float value) {
        float food = Mathf.Clamp(stats.GetStatValue(StatEnum.FOOD) + value, 0f, stats.GetStatValue(StatEnum.MAX_FOOD));
        stats.SetStatValue(StatEnum.FOOD, food);
        Events.instance.Raise(new EventUpdateFood());
    }

    /// <summary>
    /// Back to life with full HP and food.
    /// </summary>
    public void Resurrect () {
        stats.SetStatValue(StatEnum.HP, stats.GetStatValue(StatEnum.MAX_HP));
        stats.SetStatValue(StatEnum.FOOD, stats.GetStatValue(StatEnum.MAX_FOOD));
        Events.instance.Raise(new EventUpdateHP());
        Events.instance.Raise(new EventUpdateFood());
    }

    #endregion

    #region Items

    /// <summary>
    /// Grants an award: its items into the inventory, its money to the balance.
    /// </summary>
    public void AddItem (RouletteAwards awards, string source) {
        AddItem(awards.items.ToArray(), source, true);
        Balance.Add(awards.moneys);
    }

    public void AddItem (ShopTemplateActionsItems[] addItems, string source, bool showNew) {
        foreach (ShopTemplateActionsItems addItem in addItems) {
            AddItem(addItem.name, addItem.amount);
        }
    }

    /// <summary>
    /// Tops up the item's stacks to max_stack, then opens new stacks while the bag has room; a new
    /// stack has the given durability (-1: the template's). Returns the count that did not fit.
    /// </summary>
    private int AddItem (string name, int count, int durability = -1) {
        ItemTemplate template = ParseObjects.instance.items.GetTemplate(name);
        if (template == null) {
            Debug.LogError("Unknown item " + name);
            return count;
        }
        foreach (PlayerItemsTemplate item in items.Items) {
            if (count > 0 && item.itemTemplateId == template.itemId && item.itemCount < template.max_stack) {
                int add = Mathf.Min(count, template.max_stack - item.itemCount);
                item.itemCount += add;
                count -= add;
                Events.instance.Raise(new EventItemUpdateCount(item, add));
            }
        }
        while (count > 0 && items.Items.Count < bag.size) {
            PlayerItemsTemplate item = new PlayerItemsTemplate {
                itemTemplateId = template.itemId,
                itemCount = Mathf.Min(count, Mathf.Max(1, template.max_stack)),
                itemDurability = durability < 0 ? template.durability : durability
            };
            items.Items.Add(item);
            count -= item.itemCount;
            Events.instance.Raise(new EventItemUpdateCount(item, item.itemCount));
        }
        return count;
    }

    /// <summary>
    /// Whether the inventory has room for amount of the named item.
    /// </summary>
    public bool CheckAddItem (string name, int amount) {
        ItemTemplate template = ParseObjects.instance.items.GetTemplate(name);
        if (template == null) {
            return false;
        }
        int stack = Mathf.Max(1, template.max_stack);
        int room = (bag.size - items.Items.Count) * stack;
        foreach (PlayerItemsTemplate item in items.Items) {
            if (item.itemTemplateId == template.itemId) {
                room += Mathf.Max(0, template.max_stack - item.itemCount);
            }
        }
        return room >= amount;
    }

    /// <summary>
    /// The pixel mode's sword comes with every pixel-mode game: it is given when the bag holds none.
    /// </summary>
    public void AddPixelModItem () {
        if (items.GetItemCountByTemplateId("Crystall_Sword") == 0) {
            AddItem("Crystall_Sword", 1);
        }
    }

    public void AddStartItemsTutorial () {
        AddItem(StartItems, "tutorial", true);
    }

    /// <summary>
    /// Takes count of the named item from its stacks; an emptied stack leaves the inventory.
    /// </summary>
    public void DeleteItem (string name, int count) {
        foreach (PlayerItemsTemplate item in items.Items.FindAll(x => x.itemName == name)) {
            if (count <= 0) {
                break;
            }
            int take = Mathf.Min(count, item.itemCount);
            count -= take;
            TakeFromStack(item, take);
        }
    }

    // Lowers the stack's count; an emptied stack leaves the inventory.
    private void TakeFromStack (PlayerItemsTemplate item, int take) {
        item.itemCount -= take;
        if (item.itemCount > 0) {
            Events.instance.Raise(new EventItemUpdateCount(item, -take));
        } else {
            items.Items.Remove(item);
            Events.instance.Raise(new EventItemDelete(item));
        }
    }

    /// <summary>
    /// Uses one of the stack: its actions add to HP and food, each kept within its maximum.
    /// </summary>
    public void UseItem (PlayerItemsTemplate item) {
        foreach (ItemActions action in item.itemInfo.actions) {
            if (action.stat == StatEnum.HP) {
                AddHP(item.itemName, action.value, false);
            } else if (action.stat == StatEnum.FOOD) {
                AddFood(action.value);
            }
        }
        TakeFromStack(item, 1);
    }

    /// <summary>
    /// Feeds one of the stack to the pet: its food value heals the pet.
    /// </summary>
    public void UseItemPet (PlayerItemsTemplate item) {
        foreach (ItemActions action in item.itemInfo.actions) {
            if (action.stat == StatEnum.FOOD) {
                pet.AddHP(action.value);
            }
        }
        TakeFromStack(item, 1);
    }

    /// <summary>
    /// Moves the listed items from the box into the inventory as far as the bag has room; the rest
    /// stays in the box. An emptied box leaves the region.
    /// </summary>
    public void GetDropBox (DropBox box, List<SavePlayerItems> takeItems) {
        foreach (SavePlayerItems item in takeItems.ToArray()) {
            item.itemCount = AddItem(item.itemName, item.itemCount, item.itemDurability);
            if (item.itemCount <= 0) {
                box.items.Remove(item);
            }
        }
        if (box.items.Count == 0) {
            ParseObjects.instance.Buildings.boxes.Remove(box.id);
            Events.instance.Raise(new EventDropItemDestroy(box.id));
        }
    }

    /// <summary>
    /// Leaves a box with the unequipped items on the ground of this region.
    /// </summary>
    public void DropNotEqip () {
        XmlSerializableDictionary<int, DropBox> boxes = ParseObjects.instance.Buildings.boxes;
        DropBox box = new DropBox { id = boxes.Count == 0 ? 1 : boxes.Keys.Max() + 1 };
        foreach (PlayerItemsTemplate item in items.Items.FindAll(x => !x.isEquipped)) {
            box.items.Add(new SavePlayerItems(item, item.itemCount));
        }
        boxes.Add(box.id, box);
        Events.instance.Raise(new EventDropItem(box));
    }

    public void DeleteNotEqip () {
        foreach (PlayerItemsTemplate item in items.Items.FindAll(x => !x.isEquipped)) {
            TakeFromStack(item, item.itemCount);
        }
    }

    #endregion

    #region Equipment

    public void EquipItem (PlayerItemsTemplate item) {
        EquipItem(item, true);
    }

    /// <summary>
    /// Puts the item on (taking off what holds its hands or slot) or takes it off; the stats and
    /// the aim circle follow.
    /// </summary>
    public void EquipItem (PlayerItemsTemplate item, bool equip) {
        if (equip) {
            TakeOff(item.itemInfo.slot);
        }
        item.isEquipped = equip;
        UpdateStats();
        WorldEvents.UpdateAimCircle();
    }

    /// <summary>
    /// Takes off what is worn in the slot; a hand slot also frees a two-handed item.
    /// </summary>
    public void UnEquipItem (EquipedSlot slot) {
        TakeOff(slot);
        UpdateStats();
        WorldEvents.UpdateAimCircle();
    }

    // A two-handed item shares a slot with either hand.
    private void TakeOff (EquipedSlot slot) {
        foreach (PlayerItemsTemplate item in items.Items) {
            EquipedSlot worn = item.itemInfo.slot;
            if (worn == slot || ((worn == EquipedSlot.BothArm || slot == EquipedSlot.BothArm) && worn != EquipedSlot.Inventory && slot != EquipedSlot.Inventory)) {
                item.isEquipped = false;
            }
        }
    }

    /// <summary>
    /// Takes every item off and recomputes the stats.
    /// </summary>
    public void UnEquipAll () {
        foreach (PlayerItemsTemplate item in items.Items) {
            item.isEquipped = false;
        }
        UpdateStats();
    }

    #endregion

    #region Combat

    /// <summary>
    /// The stat of the equipped shooting weapon, with the modifiers of the other equipped items.
    /// </summary>
    public float GetShootingWeaponStat (StatEnum stat) {
        List<PlayerItemsTemplate> equipped = items.Items.FindAll(x => x.isEquipped);
        PlayerItemsTemplate weapon = equipped.Find(x => x.itemInfo.forShooting);
        return weapon == null ? stats.GetStatValue(stat) : stats.GetStatFromItem(equipped, weapon, stat);
    }

    public void Attack (Transform target, int damage) {
        Attack(target, damage, string.Empty, string.Empty);
    }

    /// <summary>
    /// A hit on what the target carries. A resource loses one of its hits and drops its items
    /// (more with more damage), and leaves the world at its last hit; an animal loses damage HP
    /// and dies at 0: it drops its reward and its spawner takes it away, kept away until its
    /// respawn time (0: for good); anything else goes to the collection (an egg is picked).
    /// </summary>
    public void Attack (Transform target, int damage, string itemName, string skill) {
        UniqueObject obj = target.GetComponentInParent<UniqueObject>();
        if (obj is ResourceObject) {
            ResourcesTemplate resource = ParseObjects.instance.resources.GetResource(obj.typeId);
            ResourceManager manager = SceneIsland.instance.spawnResourceController.resourceManager;
            ResourcesTemplateAction action = manager.GetResourceCount(obj.uniqueId, resource);
            if (!manager.DoAction(action, obj.tag, 1)) {
                return;
            }
            AddItem(ResourceManager.AddItem(resource, damage), "resource");
            if (manager.CheckDespawn(obj.uniqueId, action, resource)) {
                statistic.AddResources(obj.typeId);
                ParseObjects.instance.DespawnedResources.despawnResource = manager.GetDespawed();
            }
        } else if (obj is AnimalObject) {
            NPCTemplate npc = ParseObjects.instance.npcs.GetTemplateById(obj.typeId);
            AnimalHealth health = animals.GetAnimal(obj.uniqueId, obj.typeId);
            if (health == null) {
                health = new AnimalHealth { uniqueId = obj.uniqueId, typeId = obj.typeId, hp = npc.stats.max_hp };
                animals.animals.Add(health);
            }
            health.hp -= damage;
            if (health.hp > 0f) {
                return;
            }
            animals.animals.Remove(health);
            obj.GetComponent<AnimalAnimator>().animState = AnimalAnimator.AnimState.DIE;
            statistic.AddKills(obj.typeId);
            AddItem(npc.GetReward(), "kill");
            int respawn = npc.properties.respawn;
            ParseObjects.instance.DespawnedResources.despawnAnimals.Add(new ResourceDespawed(obj.uniqueId, respawn != 0 ? statistic.time + respawn : 0));
            Events.instance.Raise(new EventAnimalDespawn(obj.uniqueId));
        } else if (obj != null) {
            CollectingController.instance.CheckCollection(obj);
        }
    }

    #endregion
}
