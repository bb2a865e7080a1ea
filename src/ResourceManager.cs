/*
 * Tracks resource objects by unique id: how much each has left to harvest, which are despawned and
 * when they return, and what a hit yields. GetResourceCount creates the per-id counter and
 * DoAction lowers it. CheckDespawn moves an exhausted object into the despawn list. CheckResources
 * then raises spawn or despawn events from that list after merging it with saved data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ResourceManager
{
	List<ResourceDespawed> despawnResource = new List<ResourceDespawed> ();
	Dictionary<int, ResourcesTemplateAction> resourceAction = new Dictionary<int, ResourcesTemplateAction> ();
	float[] repeatChance = new float[] { 1f, 0.9f, 0.7f, 1f };

	public ResourceManager ()
	{
	}

	/// <summary>
	/// Returns the cached counter for an id; a first call rolls a new count, and a despawned id
	/// gets null.
	/// </summary>
	public ResourcesTemplateAction GetResourceCount (int objectUniqueId, ResourcesTemplate resourcesTemplate)
	{
		if (resourceAction.ContainsKey (objectUniqueId)) {
			return resourceAction [objectUniqueId];
		}
		if (isNotDespawned (objectUniqueId)) {
			// The int overload excludes count_max, so min 2 and max 5 yields 2, 3 or 4; equal
			// bounds yield that value.
			var count = UnityEngine.Random.Range (resourcesTemplate.count_min, resourcesTemplate.count_max);
			var newResourceAction = new ResourcesTemplateAction (count);
			resourceAction.Add (objectUniqueId, newResourceAction);
			return newResourceAction;
		}
		return null;
	}

	public bool isNotDespawned (int objectUniqueId)
	{
		return despawnResource.Find (r => r.id == objectUniqueId) == null;
	}

	public bool DoAction (ResourcesTemplateAction action, string tag, float damage)
	{
		if (action == null) {
			return false;
		}
		// The damage is truncated, so 7.9 removes 7.
		action.count -= (int)damage;
		WorldEvents.AttackObjectPanel (Localization.GetText ("#" + tag), action.count, action.count_max);
		WorldEvents.AttackResource ();
		return true;
	}

	public bool CheckDespawn (int objectUniqueId, ResourcesTemplateAction action, ResourcesTemplate resourcesTemplate)
	{
		if (action.count <= 0 && resourcesTemplate.despawn) {
			GenEventResourceDespawn (objectUniqueId);
			resourceAction.Remove (objectUniqueId);
			// A respawn of 0 stores time 0, which CheckResources never treats as due, so the
			// object stays despawned.
			if (resourcesTemplate.respawn != 0) {
				despawnResource.Add (new ResourceDespawed (objectUniqueId, MyPlayer.instance.statistic.time + resourcesTemplate.respawn));
			} else {
				despawnResource.Add (new ResourceDespawed (objectUniqueId, 0));
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds one weighted pick from each list entry plus every fixed item and money of the template,
	/// filling unset amounts from attack.
	/// </summary>
	public static RouletteAwards AddItem (ResourcesTemplate resourcesTemplate, float attack)
	{
		float baseValue = resourcesTemplate.baseValue;
		RouletteAwards newAward = new RouletteAwards ();
		if (resourcesTemplate.list != null) {
			foreach (var li in resourcesTemplate.list) {
				if (li != null) {
					var res = li.GetReward ();
					if (res != null) {
						res = CorrectAmount (res, baseValue, attack);
						newAward.AddAward (res);
					}
				}
			}
		}
		var templateReward = resourcesTemplate.GetReward ();
		if (templateReward != null) {
			templateReward = CorrectAmount (templateReward, baseValue, attack);
			newAward.AddAward (templateReward);
		}
		return newAward;
	}

	private static RouletteAwards CorrectAmount (RouletteAwards reward, float baseValue, float attack)
	{
		foreach (var resourceItem in reward.items) {
			// Amounts of 0 or less, such as the item default -1, become a rolled count when
			// baseValue is positive; otherwise they stay.
			resourceItem.amount = resourceItem.amount <= 0 && baseValue > 0 ? GetItemCount (baseValue, attack) : resourceItem.amount;
		}
		foreach (var resourceItem in reward.moneys) {
			resourceItem.amount = resourceItem.amount <= 0 && baseValue > 0 ? GetItemCount (baseValue, attack) : resourceItem.amount;
		}
		return reward;
	}

	/// <summary>
	/// Sums a guaranteed part and four chance bonuses. With baseValue 20 and attack 50: base 2, a
	/// 50% remainder chance for +1, hundreds 0, a 30% over-base chance for +1 and a 2*5=10% product
	/// chance for +1, so 2 to 5 in all.
	/// </summary>
	static int GetItemCount (float baseValue, float attack)
	{
		var baseCount = Mathf.Floor (attack / baseValue);
		var remainderChance = Mathf.Max (0, (attack % baseValue) / baseValue * 100);
		var remainderCount = GetCountWithChance (1, remainderChance);
		
		var hundredsCount = (int)Mathf.Floor (attack / (100));
		var overBaseChance = Mathf.Max (0, (attack % 100) - (baseValue));
		var overBaseCount = GetCountWithChance (1, overBaseChance);
		
		var productChance = Mathf.Max (0, (((baseValue / 10))) * ((attack / 10)));
		var productCount = GetCountWithChance (1, productChance);
		
		
		return ((int)baseCount) + remainderCount + hundredsCount + overBaseCount + productCount;
	}

	void GenEventResourceDespawn (int objectUniqueId)
	{
		Events.instance.Raise (new EventResourceDespawn (objectUniqueId));
	}

	public void CheckResources (long time)
	{
		despawnResource = despawnResource.Union (ParseObjects.instance.DespawnedResources.despawnResource, new DespawnResourcesNameComparer ()).ToList ();
		// Walks backwards so RemoveAt does not shift entries not yet visited; entries not due get
		// their despawn event again so the objects stay hidden.
		for (int i = despawnResource.Count - 1; i >= 0; i--) {
			if (despawnResource [i].time != 0 && despawnResource [i].time <= time) {
				EventResourceSpawn (despawnResource [i].id);
				despawnResource.RemoveAt (i);
			} else {
				EventResourceDespawn (despawnResource [i].id);
			}
		}
	}

	void EventResourceSpawn (int objectUniqueId)
	{
		Events.instance.Raise (new EventResourceSpawn (objectUniqueId));
	}

	void EventResourceDespawn (int objectUniqueId)
	{
		Events.instance.Raise (new EventResourceDespawn (objectUniqueId));
	}

	static int GetCountWithChance (int count, float chance)
	{
		// The float Range includes both ends, so a chance of 100 or more always passes.
		float rand = UnityEngine.Random.Range (0f, 100f);
		return (rand <= chance ? count : 0);
	}

	public List<ResourceDespawed> GetDespawed ()
	{
		return despawnResource = despawnResource.Union (ParseObjects.instance.DespawnedResources.despawnResource, new DespawnResourcesNameComparer ()).ToList ();
	}

	public void SetDespawed (List<ResourceDespawed> despawed)
	{
		// Ids in type 8's range are dropped from the incoming list before it becomes the despawn
		// list.
		despawnResource = RemoveType (despawed, 8);
	}

	public List<ResourceDespawed> RemoveType (List<ResourceDespawed> despawed, int type)
	{
		int minId = SurvivalClient.EditorHelper.SetUniqueIdResources.GetMinValue (type);
		int maxId = SurvivalClient.EditorHelper.SetUniqueIdResources.GetMaxValue (type);
		// Counts down and reads i - 1, so removals keep earlier indexes valid; the passed list
		// itself is changed and returned.
		for (int i = despawed.Count; i > 0; i--) {
			var resource = despawed [i - 1];
			if (resource.id >= minId && resource.id <= maxId)
				despawed.RemoveAt (i - 1);
		}
		return despawed;
	}
}
