/*
 * Loads crafting recipes from a JSON text asset and searches them by name, by tab type and craft
 * place, or by ingredient. types lists the fixed tab names that IsStaticTypes checks against.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Linq;

public class RecipeCollection
{
	[JsonProperty ("recipe_template")]
	public RecipeTemplate[] Recipes;

	public static RecipeCollection LoadFromTextAsset (string path)
	{
		TextAsset file = Resources.Load<TextAsset> (path);
		return JsonConvert.DeserializeObject<RecipeCollection> (file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All });
	}

	public static string[] types = new string[] {
		"Resources",
		"Weapon",
		"Buildings",
		"Clothes",
		"Other",
	};

	public RecipeTemplate GetRecipe (string name)
	{
		// CompareTo is culture-sensitive, so equality follows the current culture's string rules;
		// the first match wins, null if none.
		return Array.Find (Recipes, r => r.recipe_name.CompareTo (name) == 0);
	}

	public List<RecipeTemplate> GetRecipeTemplate (string craft_place, string type)
	{
		var isStaticType = RecipeCollection.IsStaticTypes (type);
		var list = new List<RecipeTemplate> ();


		foreach (var r in Recipes) {
			if (r.type == type) {
				// An empty craft_place acts as a wildcard and takes every recipe of the type.
				if (craft_place == r.craft_place || craft_place == string.Empty) {
					list.Add (r);
				}
			}
		}

		if (craft_place == string.Empty) {
			// OrderBy is stable and false sorts before true, so recipes whose own craft_place is
			// empty come first and the rest keep file order.
			list = list.OrderBy (itm => itm.craft_place != craft_place).ToList ();
		}
		return list;
	}

	public RecipeTemplate FindItemIdInRecipe (string name)
	{
		return Array.Find (Recipes, r => r.recipe_name.CompareTo (name) == 0);
	}

	public RecipeTemplate FindItemIdInIngredients (string name)
	{
		// Returns the first recipe, in file order, that lists the name as any ingredient.
		foreach (var recipe in Recipes) {
			foreach (var ing in recipe.ingredient) {
				if (ing.item_name.CompareTo (name) == 0) {
					return recipe;
				}
			}
		}
		return null;
	}

	public static bool IsStaticTypes (string type)
	{
		foreach (var t in types) {
			if (t.CompareTo (type) == 0) {
				return true;
			}
		}
		return false;
	}

	public void PrintArray ()
	{
		Debug.Log ("ItemCollection Count:" + Recipes.Length);
		foreach (var r in Recipes) {
			string res = string.Empty;
			res += " recipe_name " + r.recipe_name;
			res += " product_item_count " + r.product_item_count;
			res += " ingredient " + r.ingredient.Length;
			Debug.Log (res);
		}
	}
}
