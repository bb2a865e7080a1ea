/*
 * Holds weighted drop entries from the JSON key drop_item. GetReward rolls against the total from
 * GetWeight, then subtracts weights in array order until the roll reaches zero, and awards that
 * entry.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;
public class NPCTemplateDropItemList
{
  [JsonProperty("drop_item")]
  public NPCTemplateDropItem[] items;

  public NPCTemplateDropItemList()
  {
  }

  public override string ToString()
  {
    string text = string.Empty;
    foreach (NPCTemplateDropItem item in this.items)
      text += item.ToString();
    return text;
  }

  public RouletteAwards GetReward()
  {
    int weight = this.GetWeight();
    // The integer Range excludes its upper bound, so roll runs from 1 to the total; weights 3 and
    // 5 give rolls 1-3 for the first entry and 4-8 for the second.
    int roll = UnityEngine.Random.Range(1, weight + 1);
    RouletteAwards rouletteAwards = new RouletteAwards();
    if (this.items != null)
    {
      foreach (NPCTemplateDropItem item in this.items)
      {
        roll -= item.weight;
        if (roll <= 0)
        {
          rouletteAwards.AddItem(item.name, item.amount);
          break;
        }
      }
    }
    return rouletteAwards;
  }

  private int GetWeight()
  {
    int total = 0;
    if (this.items != null)
    {
      foreach (NPCTemplateDropItem item in this.items)
        total += item.weight;
    }
    return total;
  }
}
