using System.Collections.Generic;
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

    private void Awake () {
        instance = this;
    }

    #region Save and load

    /// <summary>
    /// Writes the player's own data: inventory, stats, pets, bed/grave, position and statistics.
    /// Slot -1 means no game is open, so there is nothing to write.
    /// </summary>
    public void SaveMainData () {
        if (SaveController.CurrentSlot < 0) {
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
        temp.playerRegion = SceneIsland.instance.Region;
        temp.PlayerPet = new SavePlayerPet(pet);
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
    /// Slot -1 means no game is open, so there is nothing to write.
    /// </summary>
    public void SaveTrashData () {
        if (SaveController.CurrentSlot < 0) {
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
        ParseObjects.instance.ItemsSave = new SaveItems { bagSize = bag.size, Items = items.Items };
    }

    public void SaveBuildings () {
        ParseObjects.instance.Buildings = ParseObjects.instance.Buildings;
    }

    public void Load () {
        throw new System.NotImplementedException();
    }

    public void Clear () {
        throw new System.NotImplementedException();
    }

    public void NewGame () {
        throw new System.NotImplementedException();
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
        float hp = Mathf.Clamp(stats.GetStatValue(StatEnum.HP) + value, 0f, stats.GetStatValue(StatEnum.MAX_HP));
        stats.SetStatValue(StatEnum.HP, hp);
        Events.instance.Raise(new EventUpdateHP());
    }

    /// <summary>
    /// Adds food, kept within 0..MAX_FOOD.
    /// </summary>
    public void AddFood (float value) {
        float food = Mathf.Clamp(stats.GetStatValue(StatEnum.FOOD) + value, 0f, stats.GetStatValue(StatEnum.MAX_FOOD));
        stats.SetStatValue(StatEnum.FOOD, food);
        Events.instance.Raise(new EventUpdateFood());
    }

    public void Resurrect () {
        throw new System.NotImplementedException();
    }

    #endregion

    #region Items

    public void AddItem (RouletteAwards awards, string source) {
        throw new System.NotImplementedException();
    }

    public void AddItem (ShopTemplateActionsItems[] addItems, string source, bool showNew) {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Whether the inventory has room for amount of the named item.
    /// </summary>
    public bool CheckAddItem (string name, int amount) {
        throw new System.NotImplementedException();
    }

    public void AddPixelModItem () {
        throw new System.NotImplementedException();
    }

    public void AddStartItemsTutorial () {
        throw new System.NotImplementedException();
    }

    public void DeleteItem (string name, int count) {
        throw new System.NotImplementedException();
    }

    public void UseItem (PlayerItemsTemplate item) {
        throw new System.NotImplementedException();
    }

    public void UseItemPet (PlayerItemsTemplate item) {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Moves the listed items from the box into the inventory.
    /// </summary>
    public void GetDropBox (DropBox box, List<SavePlayerItems> takeItems) {
        throw new System.NotImplementedException();
    }

    public void DropNotEqip () {
        throw new System.NotImplementedException();
    }

    public void DeleteNotEqip () {
        throw new System.NotImplementedException();
    }

    #endregion

    #region Equipment

    public void EquipItem (PlayerItemsTemplate item) {
        throw new System.NotImplementedException();
    }

    public void EquipItem (PlayerItemsTemplate item, bool equip) {
        throw new System.NotImplementedException();
    }

    public void UnEquipItem (EquipedSlot slot) {
        throw new System.NotImplementedException();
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
        throw new System.NotImplementedException();
    }

    public void Attack (Transform target, int damage) {
        throw new System.NotImplementedException();
    }

    public void Attack (Transform target, int damage, string itemName, string skill) {
        throw new System.NotImplementedException();
    }

    #endregion
}
