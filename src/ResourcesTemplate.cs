/*
 * Json.NET data model for harvestable resources: a collection searched by name or id, each
 * template's harvest settings, fixed rewards and weighted reward lists, and the per-object counter
 * that ResourceManager keeps. Reward building turns items and moneys into RouletteAwards, all of
 * them at once from a template or one weighted pick per list.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

public class ResourcesCollection
{
	[JsonProperty ("resource_template")]
	public ResourcesTemplate[] Resources;

	public static ResourcesCollection LoadFromTextAsset (string path)
	{
		// The full prefix is needed because this class's Resources field hides the
		// UnityEngine.Resources type inside it.
		TextAsset file = UnityEngine.Resources.Load<TextAsset> (path);
		return JsonConvert.DeserializeObject<ResourcesCollection> (file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All });
	}

	public ResourcesTemplate GetResource (string ResourcesName)
	{
		// Culture-sensitive CompareTo; returns the first match or null.
		return Array.Find (Resources, r => r.name.CompareTo (ResourcesName) == 0);
	}

	public ResourcesTemplate GetResource (int id)
	{
		return Array.Find (Resources, r => r.resource_id == id);
	}

	public bool IsResource (string ResourcesName)
	{
		return GetResource (ResourcesName) != null;
	}

	public override string ToString ()
	{
		string result = string.Empty;
		foreach (var res in Resources) {
			result += res.ToString () + "\n";
		}
		return result;
	}
}

/// <summary>
/// Field initializers act as defaults for keys the JSON leaves out.
/// </summary>
public class ResourcesTemplate
{
	[JsonProperty ("resource_id")]
	public int resource_id;
	[JsonProperty ("name")]
	public string name;
	/// <summary>
	/// ResourceManager uses a positive baseValue to fill unset reward amounts from attack; 0 leaves
	/// them unchanged.
	/// </summary>
	[JsonProperty ("base")]
	public float baseValue;
	/// <summary>
	/// Delay added to the player's statistic time; 0 means the resource never returns.
	/// </summary>
	[JsonProperty ("respawn")]
	public int respawn;

	[JsonProperty ("type")]
	public WeaponType type = WeaponType.Hand;
	[JsonProperty ("type_hp")]
	public ResourcesTypeHP type_hp = ResourcesTypeHP.hp;
	[JsonProperty ("count_min")]
	public int count_min = 1;
	[JsonProperty ("count_max")]
	public int count_max = 1;
	/// <summary>
	/// With false, a depleted resource is never moved to the despawn list.
	/// </summary>
	[JsonProperty ("despawn")]
	public bool despawn = true;

	[JsonProperty ("list")]
	public ResourcesAddItemList[] list = new ResourcesAddItemList[]{ };

	[JsonProperty ("add_item")]
	public ResourcesActionAddItem[] items = new ResourcesActionAddItem[]{ };
	[JsonProperty ("add_money")]
	public ResourcesActionAddMoney[] moneys = new ResourcesActionAddMoney[]{ };

	public override string ToString ()
	{
		string result = string.Empty;
		result += " resource_id " + resource_id;
		result += " name " + name;
		result += " type " + type;
		result += " type_hp " + type_hp;
		result += " baseValue " + baseValue;
		result += " count_min " + count_min;
		result += " count_max " + count_max;
		result += " despawn " + despawn;
		result += " respawn " + respawn;
		if (list != null) {
			foreach (var l in list) {
				result += "\n List: \n";
				result += l.ToString ();
			}
		}
		if (items != null) {
			result += "\n items: \n";
			foreach (var i in items) {
				result += i.ToString ();
			}
		}
		if (moneys != null) {
			result += "\n moneys: \n";
			foreach (var i in moneys) {
				result += i.ToString ();
			}
		}
		return result;
	}

	/// <summary>
	/// Checks item names in the lists, then in the fixed items; moneys are never checked.
	/// </summary>
	public bool FindItem (string item_name)
	{
		if (list != null) {
			foreach (var li in list) {
				if (li.FindItem (item_name)) {
					return true;
				}
			}
		}
		if (items != null) {
			foreach (var i in items) {
				if (i.item_name.CompareTo (item_name) == 0) {
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Adds every money and item, ignoring weights; amounts stay as written, including the -1 item
	/// default, for ResourceManager to correct.
	/// </summary>
	public RouletteAwards GetReward ()
	{
		var roulette = new RouletteAwards ();
		if (moneys != null) {
			foreach (var m in moneys) {				
				roulette.AddMoney (m.currency, m.amount);
			}
		}
		if (items != null) {
			foreach (var i in items) {
				roulette.AddItem (i.item_name, i.amount);
			}
		}
		return roulette;
	}
}

public class ResourcesTemplateAction
{
	/// <summary>
	/// count_max keeps the starting count for the damage panel while count falls.
	/// </summary>
	public int count_max;
	public int count;

	public ResourcesTemplateAction (int newCount)
	{
		count = newCount;
		count_max = newCount;
	}
}

public class ResourcesAddItemList
{
	[JsonProperty ("add_item")]
	public ResourcesActionAddItem[] items;
	[JsonProperty ("add_money")]
	public ResourcesActionAddMoney[] moneys;

	public override string ToString ()
	{
		string result = string.Empty;
		if (items != null) {
			foreach (var i in items) {
				result += i.ToString ();
			}
		}
		if (moneys != null) {
			foreach (var i in moneys) {
				result += i.ToString ();
			}
		}
		return result;
	}

	public bool FindItem (string item_name)
	{
		if (items != null) {
			foreach (var i in items) {
				if (i.item_name.CompareTo (item_name) == 0) {
					return true;
				}
			}
		}
		return false;
	}

	public RouletteAwards GetReward ()
	{
		// Example: a money of weight 2 and items of weight 3 and 5 give a total of 10, so a roll
		// of 1–2 picks the money, 3–5 the first item and 6–10 the second.
		var totalWeight = this.GetWeight ();
		// The int overload excludes its upper bound, hence the +1; with all weights 0 the roll is
		// 1, no entry brings it to 0, and the result is empty.
		float randItemWeight = UnityEngine.Random.Range (1, totalWeight + 1);
		RouletteAwards res = new RouletteAwards ();
		if (randItemWeight > 0 && moneys != null) {
			foreach (var m in moneys) {
				randItemWeight -= m.weight;
				if (randItemWeight <= 0) {
					res.AddMoney (m.currency, m.amount);
					break;
				}
			}
		}
		if (randItemWeight > 0 && items != null) {
			foreach (var i in items) {
				randItemWeight -= i.weight;
				if (randItemWeight <= 0) {
					res.AddItem (i.item_name, i.amount);
					break;
				}
			}
		}
		return res;
	}

	int GetWeight ()
	{
		int targetWeight = 0;
		if (items != null) {
			foreach (var i in items) {
				targetWeight += i.weight;
			}
		}
		if (moneys != null) {
			foreach (var m in moneys) {
				targetWeight += m.weight;
			}
		}
		return targetWeight;
	}
}

public class ResourcesActionAddItem
{
	[JsonProperty ("item_name")]
	public string item_name;
	/// <summary>
	/// -1 marks the amount as unset so CorrectAmount can replace it when baseValue is positive.
	/// </summary>
	[JsonProperty ("amount")]
	public int amount = -1;
	[JsonProperty ("weight")]
	public int weight;

	public override string ToString ()
	{
		string result = string.Empty;
		result += " item_name " + item_name;
		result += " amount " + amount;
		result += " weight " + weight;
		return result;
	}
}

public class ResourcesActionAddMoney
{
	[JsonProperty ("currency")]
	public Currency currency;
	/// <summary>
	/// A money amount left at 0 is also treated as unset.
	/// </summary>
	[JsonProperty ("amount")]
	public int amount;
	[JsonProperty ("weight")]
	public int weight;

	public override string ToString ()
	{
		string result = string.Empty;
		result += " currency " + currency;
		result += " amount " + amount;
		result += " weight " + weight;
		return result;
	}
}
