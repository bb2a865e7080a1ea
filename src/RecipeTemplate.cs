/*
 * One recipe record from JSON, with item data and icon looked up by recipe_name on first use and
 * cached.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;

[Serializable]
public class RecipeTemplate
{
	[NonSerialized]
	private ItemTemplate _itemInfo;
	[JsonProperty ("name")]
	public string recipe_name;
	[JsonProperty ("type_tabs")]
	public string type;
	[JsonProperty ("ingredient")]
	public Ingredients[] ingredient;
	private Sprite _icon;
	[JsonProperty ("product_item_count")]
	public int product_item_count = 1;
	[JsonProperty ("craft_place")]
	public string craft_place = string.Empty;

	public ItemTemplate itemInfo {
		get {
			// A lookup that yields null is retried on every access, since null is also the
			// not-yet-cached marker.
			if (_itemInfo == null) {
				_itemInfo = ParseObjects.instance.items.GetTemplate (recipe_name);
			}
			return _itemInfo;
		}
		set {
			_itemInfo = value;
		}
	}

	public Sprite GetIcon ()
	{
		if (_icon == null) {
			_icon = MyLoad.GetIcon (recipe_name, false);
		}
		return _icon;
	}
}
