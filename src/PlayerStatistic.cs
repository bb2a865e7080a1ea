/*
 * Accumulates one player's counters: time, days, deaths, kills, builds, crafted items, shots and
 * damage taken, plus per-kind tallies for kills, created items and resources. Each Add method
 * bumps one counter. Those that take a type or name also keep a count per key, adding the key with
 * 1 the first time it appears. The JsonProperty names set the keys the counters use when written
 * to or read from JSON.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PlayerStatistic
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
  [JsonProperty("kills_dict")]
  public XmlSerializableDictionary<int, int> KillsDict = new XmlSerializableDictionary<int, int>();
  [JsonProperty("create_dict")]
  public XmlSerializableDictionary<string, int> CreateDict = new XmlSerializableDictionary<string, int>();
  [JsonProperty("resources_dict")]
  public XmlSerializableDictionary<int, int> ResourcesDict = new XmlSerializableDictionary<int, int>();
  
  public PlayerStatistic()
  {
  }

  public void AddDeads()
  {
    // Damage taken goes back to 0 on each death, so GetDamage holds only what has been taken since
    // the last death.
    this.GetDamage = 0.0f;
    ++this.Deads;
  }

  /// <summary>
  /// Bumps the overall total and the per-type count together. Three kills of type 7, for example,
  /// give Kills += 3 and KillsDict[7] == 3.
  /// </summary>
  public void AddKills(int type)
  {
    ++this.Kills;
    if (!this.KillsDict.ContainsKey(type))
    {
      this.KillsDict.Add(type, 1);
    }
    else
    {
      this.KillsDict[type] = this.KillsDict[type] + 1;
    }
  }

  public void AddResources(int type)
  {
    if (!this.ResourcesDict.ContainsKey(type))
    {
      this.ResourcesDict.Add(type, 1);
    }
    else
    {
      this.ResourcesDict[type] = this.ResourcesDict[type] + 1;
    }
  }

  public void AddBuilds()
  {
    ++this.Builds;
  }

  public void AddShoot()
  {
    ++this.ShootCount;
  }

  public void AddCraftItem(string name, int count) => this.CraftItem += count;

  /// <summary>
  /// A null name returns early and changes nothing. Otherwise the entry for that name rises by one
  /// per call.
  /// </summary>
  public void AddCreateDict(string name, int count)
  {
    if (name == null)
      return;
    if (!this.CreateDict.ContainsKey(name))
    {
      this.CreateDict.Add(name, 1);
    }
    else
    {
      this.CreateDict[name] = this.CreateDict[name] + 1;
    }
  }

  public void AddDay() => ++this.daysCount;

  /// <summary>
  /// Time is a running sum of whatever deltas the caller passes in.
  /// </summary>
  public void AddTime(long delta) => this.time += delta;

  public void AddDamage(float dmg) => this.GetDamage += dmg;
}
