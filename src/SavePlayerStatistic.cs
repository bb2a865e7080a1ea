/*
 * Player statistics saved as JSON with snake_case keys. They convert to and from PlayerStatistic
 * and are stored with JsonPersistentHelper in a folder whose name depends on
 * QualityManager.prefixScene.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class SavePlayerStatistic
{
    [JsonProperty("time")]
    public long time;
    [JsonProperty("days_count")]
    public int daysCount;
    [JsonProperty("deads")]
    public int Deads;
    [JsonProperty("kills")]
    public int Kills;
    [JsonProperty("builds")]
    public int Builds;
    [JsonProperty("craft_item")]
    public int CraftItem;
    [JsonProperty("get_damage")]
    public float GetDamage;
    [JsonProperty("shoot_count")]
    public int ShootCount;

    [JsonProperty("difficult")]
    public GameDifficult Difficult;

    [JsonProperty("kills_dict")]
    public XmlSerializableDictionary<int, int> KillsDict = new XmlSerializableDictionary<int, int>();
    [JsonProperty("create_dict")]
    public XmlSerializableDictionary<string, int> CreateDict = new XmlSerializableDictionary<string, int>();
    [JsonProperty("resources_dict")]
    public XmlSerializableDictionary<int, int> ResourcesDict = new XmlSerializableDictionary<int, int>();

    public SavePlayerStatistic() { }
    /// <summary>
    /// The dictionaries are assigned, not copied entry by entry; difficult is the only value not
    /// taken from statistic.
    /// </summary>
    public SavePlayerStatistic(PlayerStatistic statistic, GameDifficult difficult)
    {
        time = statistic.time;
        daysCount = statistic.daysCount;
        Deads = statistic.Deads;
        Kills = statistic.Kills;
        Builds = statistic.Builds;
        CraftItem = statistic.CraftItem;
        GetDamage = statistic.GetDamage;
        ShootCount = statistic.ShootCount;
        KillsDict = statistic.KillsDict;
        CreateDict = statistic.CreateDict;
        ResourcesDict = statistic.ResourcesDict;
        Difficult = difficult;
    }

    /// <summary>
    /// Difficult is not passed on, so PlayerStatistic never carries it.
    /// </summary>
    public PlayerStatistic GetStatistic()
    {
        return new PlayerStatistic()
        {
            time = time,
            daysCount = daysCount,
            Deads = Deads,
            Kills = Kills,
            Builds = Builds,
            CraftItem = CraftItem,
            GetDamage = GetDamage,
            ShootCount = ShootCount,
            KillsDict = KillsDict,
            CreateDict = CreateDict,
            ResourcesDict = ResourcesDict
        };
    }

    /// <summary>
    /// The folder is created first. Load then reads whatever path CheckCurrentAndOld writes to its
    /// out parameter, whatever it returns.
    /// </summary>
    public static SavePlayerStatistic LoadFromPersistentData()
    {
        string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";
        DirectoryInfo directoryInfo = new DirectoryInfo(path);
        if (!directoryInfo.Exists) {
            directoryInfo.Create();
        }
        if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/statistics", out path)) {
        }
        return JsonPersistentHelper.Load<SavePlayerStatistic>( path );
    }

    public static void SaveCurrentStatistic(SavePlayerStatistic statistic)
    {
        // Gives a relative name without an extension; the helper builds the full path and the
        // backup.
        JsonPersistentHelper.SaveWithBackup<SavePlayerStatistic>(statistic, "data" + QualityManager.prefixScene + "/statistics");
    }

    /// <summary>
    /// Deletes the current and Old files in both the data and data-Low folders, whatever the
    /// current quality prefix.
    /// </summary>
    public static void DeleteStatistic()
    {
        JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/statistics.json");
        JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/statisticsOld.json");
        JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/statistics.json");
        JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/statisticsOld.json");
    }
}
