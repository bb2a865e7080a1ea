/*
 * Holds one save slot's data: world counters, time, weather, quest and chest state, which
 * serialize, plus inventory, pet, statistics, building and box data marked NonSerialized. The
 * setters copy live game objects (inventory templates, a DateTime, the weather component) into
 * plain fields. GetStatistic builds a PlayerStatistic from playerStatistic, and falls back to the
 * flat counters only when that field is null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;
using Survival.Interface.Game.Building;
using Survival.Building;
using Survival.Interface.Game.Quests;

[Serializable]
public class SaveLoad
{
	[NonSerialized]
	public List<SavePlayerItems> PlayerItems;
	[NonSerialized]
	public SavePlayerPet playerPet = new SavePlayerPet();
    [NonSerialized]
    public SavePlayerPetCollection petCollection = new SavePlayerPetCollection();
    [NonSerialized]
    public SavePlayerStatistic playerStatistic = new SavePlayerStatistic();
    [NonSerialized]
	public int[] fastItems;
	[NonSerialized]
	public float[] playerStats;
    [NonSerialized]
    public int BagSize;

    public Int64 time;
    public Int64 Cycle;
    public SaveWeather Weather;
    public bool isFirst;
    public int Deads;
	public int Kills;
	public int Builds;
	public int DaysCount;
	public int CraftItem;
    public List<QuestProgress> questProgress;
    public List<ResourceDespawed> despawnChest;
    public Dictionary<int, ChestInteract> interactChest;
    [NonSerialized]
    public XmlSerializableDictionary<int, BuildingTemplate> buildings;
    [NonSerialized]
	public XmlSerializableDictionary<int, DropBox> boxs;
	//box new system
	[NonSerialized]
	public Dictionary<int, DropBox> chests;
    //for diff
    public SaveGameDifficult gameDifficult;

    /// <summary>
    /// Each call replaces PlayerItems with a new list. An item's template is stored only as its id,
    /// and itemInfo looks it up again on load; a null Items list throws in the foreach.
    /// </summary>
    public void SetPlayerItems(List<PlayerItemsTemplate> Items)
    {
        PlayerItems = new List<SavePlayerItems>();
        foreach (PlayerItemsTemplate playerItem in Items)
        {
            SavePlayerItems item = new SavePlayerItems();
            item.itemTemplateId = playerItem.itemInfo.itemId;
            item.itemObjectId = playerItem.itemObjectId;
            item.itemCount = playerItem.itemCount;
            item.itemDurability = playerItem.itemDurability;
            item.isEquipped = playerItem.isEquipped;
            PlayerItems.Add(item);
        }
    }

    public void SetCycle(DateTime cycle)
    {
        // ToBinary packs the ticks and the DateTimeKind into one Int64, so DateTime.FromBinary
        // gives back the same kind.
        Cycle = cycle.ToBinary();
    }

    /// <summary>
    /// The three rain values come from weather.rainController, so that controller must be non-null
    /// when this runs.
    /// </summary>
    public void SetWeather(TOD_Weather weather)
    {
        Weather = new SaveWeather();
        Weather.Clouds = weather.Clouds;
        Weather.Weather = weather.Weather;
        Weather.timer = weather.timer;
        Weather.isRainNow = weather.isRainNow;
        Weather.changeWeather = weather.changeWeather;
        Weather.countWeather = weather.countWeather;
        Weather.rainRangeIntensity = weather.rainController.Intensity;
        Weather.rainintensity = weather.rainController.intensity;
        Weather.rainFogRange = weather.rainController.FogRange;
    }

    /// <summary>
    /// With playerStatistic set, the result comes from it and not from this save's own counters.
    /// </summary>
    public PlayerStatistic GetStatistic()
    {
        // playerStatistic starts as a new empty object, so the fallback below runs only after the
        // field was set to null. It then caches the counters, e.g. Kills = 12 gives Kills 12 now
        // and on later calls.
        if(playerStatistic != null)
        {
            return playerStatistic.GetStatistic();
        }
        else
        {
            playerStatistic = new SavePlayerStatistic();
            playerStatistic.time = time;
            playerStatistic.daysCount = DaysCount;
            playerStatistic.Deads = Deads;
            playerStatistic.Kills = Kills;
            playerStatistic.Builds = Builds;
            playerStatistic.CraftItem = CraftItem;
            
            return playerStatistic.GetStatistic();
        }
    }

    /// <summary>
    /// Goes through GetStatistic, so it reads playerStatistic's time rather than this save's own
    /// time field when playerStatistic is set.
    /// </summary>
    public Int64 GetStatisticTime()
    {
        return GetStatistic().time;
    }
}
