/*
 * Keeps a player's stats in two tables: itemsStats for maximums and combat values derived from
 * equipment, and playerStats for the current HP, food and oxygen. GetStatValue falls back to the
 * defaults in ParseObjects when an item-side stat is absent, and to the matching maximum when a
 * current value is absent. CalculateStats builds totals from a list of equipped items, and
 * SetStats resets the item side to defaults before adding those totals on top.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerStats
{
  public Dictionary<StatEnum, float> itemsStats;
  public XmlSerializableDictionary<StatEnum, float> playerStats;
  
  public PlayerStats()
  {
    itemsStats = new Dictionary<StatEnum, float>();
    playerStats = new XmlSerializableDictionary<StatEnum, float>();
  }

  public PlayerStats(
    XmlSerializableDictionary<StatEnum, float> newPlayerStats)
  {
    this.itemsStats = new Dictionary<StatEnum, float>();
    this.playerStats = newPlayerStats.Clone<StatEnum, float>();
  }

  public void SetDefault()
  {
    SetStatValue(StatEnum.MAX_HP, ParseObjects.instance.defaultValue.DEFAULT_HP);
    SetStatValue(StatEnum.MAX_FOOD, ParseObjects.instance.defaultValue.DEFAULT_FOOD);
    SetStatValue(StatEnum.MAX_OXYGEN, ParseObjects.instance.defaultValue.DEFAULT_OXYGEN);
    SetStatValue(StatEnum.ATTACK, 0.0f);
    SetStatValue(StatEnum.SPEED, ParseObjects.instance.defaultValue.DEFAULT_ATTACK_SPEED);
    SetStatValue(StatEnum.RANGE, ParseObjects.instance.defaultValue.DEFAULT_ATTACK_RANGE);
    SetStatValue(StatEnum.DEFENSE, ParseObjects.instance.defaultValue.DEFAULT_DEFENSE);
  }

  public float GetStatValue(StatEnum stat)
  {
    float value = 0.0f;
    switch (stat)
    {
      case StatEnum.HP:
        // A missing current value reads as its maximum, so a player starts full. HP with no entry
        // returns MAX_HP, which is DEFAULT_HP when no item has set it.
        return !playerStats.TryGetValue(stat, out value) ? GetStatValue(StatEnum.MAX_HP) : value;
      case StatEnum.FOOD:
        return !playerStats.TryGetValue(stat, out value) ? GetStatValue(StatEnum.MAX_FOOD) : value;
      case StatEnum.MAX_HP:
        return !itemsStats.TryGetValue(stat, out value) ? ParseObjects.instance.defaultValue.DEFAULT_HP : value;
      case StatEnum.MAX_FOOD:
        return !itemsStats.TryGetValue(stat, out value) ? ParseObjects.instance.defaultValue.DEFAULT_FOOD : value;
      case StatEnum.ATTACK:
        return !itemsStats.TryGetValue(stat, out value) ? 0.0f : value;
      case StatEnum.SPEED:
        return !itemsStats.TryGetValue(stat, out value) ? ParseObjects.instance.defaultValue.DEFAULT_ATTACK_SPEED : value;
      case StatEnum.RANGE:
        return !itemsStats.TryGetValue(stat, out value) ? ParseObjects.instance.defaultValue.DEFAULT_ATTACK_RANGE : value;
      case StatEnum.DEFENSE:
        return !itemsStats.TryGetValue(stat, out value) ? ParseObjects.instance.defaultValue.DEFAULT_DEFENSE : value;
      case StatEnum.OXYGEN:
        return !playerStats.TryGetValue(stat, out value) ? GetStatValue(StatEnum.MAX_OXYGEN) : value;
      case StatEnum.MAX_OXYGEN:
        return !itemsStats.TryGetValue(stat, out value) ? ParseObjects.instance.defaultValue.DEFAULT_OXYGEN : value;
      // Any stat not listed above reads as 0.
      default:
        return 0.0f;
    }
  }

  /// <summary>
  /// Sends HP, FOOD and OXYGEN to playerStats and the maximums and combat values to itemsStats. A
  /// stat in neither group is not stored.
  /// </summary>
  public void SetStatValue(StatEnum stat, float value)
  {
    switch (stat)
    {
      case StatEnum.HP:
      case StatEnum.FOOD:
      case StatEnum.OXYGEN:
        if (playerStats.ContainsKey(stat))
          playerStats[stat] = value;
        else
          playerStats.Add(stat, value);
        break;
      case StatEnum.MAX_HP:
      case StatEnum.MAX_FOOD:
      case StatEnum.ATTACK:
      case StatEnum.SPEED:
      case StatEnum.RANGE:
      case StatEnum.DEFENSE:
      case StatEnum.MAX_OXYGEN:
        if (itemsStats.ContainsKey(stat))
          itemsStats[stat] = value;
        else
          itemsStats.Add(stat, value);
        break;
    }
  }

  public void SetStats(Dictionary<StatEnum, float> newStats)
  {
    // Resetting first stops item bonuses from piling up over repeated calls. SetDefault leaves HP,
    // FOOD and OXYGEN untouched, so bonuses to those keys still add to the stored values.
    this.SetDefault();
    foreach (StatEnum key in newStats.Keys)
    {
      float statValue = this.GetStatValue(key);
      this.SetStatValue(key, statValue + newStats[key]);
    }
    // The truncating cast means an attack total below 1 counts as none. A total of 0.7, for
    // example, becomes 0, and ATTACK is set to DEFAULT_ATTACK.
    if ((int) this.GetStatValue(StatEnum.ATTACK) > 0)
      return;
    this.SetStatValue(StatEnum.ATTACK, ParseObjects.instance.defaultValue.DEFAULT_ATTACK);
  }

  public Dictionary<StatEnum, float> CalculateStats(List<PlayerItemsTemplate> eqipItems)
  {
    Dictionary<StatEnum, float> stats = new Dictionary<StatEnum, float>();
    foreach (PlayerItemsTemplate eqipItem in eqipItems)
    {
      // Passes the whole list for each item so that every equipped item's modifiers can apply to
      // it.
      Dictionary<StatEnum, float> fromItem = this.CalculateStatsFromItem(eqipItems, eqipItem);
      foreach (StatEnum key in fromItem.Keys)
        this.AddValueInDict(stats, key, fromItem[key]);
    }
    return stats;
  }

  public float GetStatFromItem(List<PlayerItemsTemplate> eqipItems, PlayerItemsTemplate curItem, StatEnum stat)
  {
    float value = 0.0f;
    // Builds this item's full stat set, modifiers included, just to read one stat from it.
    Dictionary<StatEnum, float> fromItem = CalculateStatsFromItem(eqipItems, curItem);
    // TryGetValue leaves value at 0 on a miss, so a stat the item lacks reads 0.
    return fromItem.TryGetValue(stat, out value) ? value : value;
  }

  public Dictionary<StatEnum, float> CalculateStatsFromItem(
    List<PlayerItemsTemplate> eqipItems,
    PlayerItemsTemplate curItem)
  {
    WeaponType type = curItem.itemInfo.type;
    string itemName = curItem.itemInfo.itemName;
    Dictionary<StatEnum, float> dict = new Dictionary<StatEnum, float>();
    if (curItem.itemInfo.stats != null)
    {
      foreach (ItemStat stat in curItem.itemInfo.stats)
        AddValueInDict(dict, stat.name, stat.value);
    }
    // Applies every modifier on any equipped item, curItem included when it is in the list, whose
    // type or item name matches.
    foreach (PlayerItemsTemplate eqipItem in eqipItems)
    {
      if (eqipItem.itemInfo.stats_modify != null)
      {
        foreach (ItemStatModify itemStatModify in eqipItem.itemInfo.stats_modify)
        {
          if (itemStatModify.CanModifyType(type) || itemStatModify.CanModifyItem(itemName))
            AddValueInDict(dict, itemStatModify.name, itemStatModify.value);
        }
      }
    }
    return dict;
  }

  private void AddValueInDict(Dictionary<StatEnum, float> dict, StatEnum name, float value)
  {
    if (!dict.ContainsKey(name))
      dict.Add(name, 0.0f);
    // A value with magnitude above 1 is added, while any other value multiplies. With an entry of
    // 10, adding 3 gives 13 and 0.5 gives 5. A new key starts at 0, so a fractional value on it
    // stays at 0.
    dict[name] = Mathf.Abs(value) > 1.0 ? dict[name] + value : dict[name] * value;
  }

  public override string ToString()
  {
    string text = "Player stats \n";
    // Lists the item-side stats first, then the current ones.
    foreach (StatEnum key in this.itemsStats.Keys)
      text += string.Format("{0} {1} \n", key, this.itemsStats[key]);
    foreach (StatEnum key in this.playerStats.Keys)
      text += string.Format("{0} {1} \n", key, this.playerStats[key]);
    return text;
  }
}
