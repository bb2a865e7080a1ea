/*
 * Loads meshes, materials and sprites from Resources by path. Each type can keep a static
 * dictionary, so repeated requests reuse the first loaded asset. Icon requests read from the
 * "icon/" folder, while currency icons come from fixed shop paths that skip the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyLoad
{
	/// <summary>
	/// Created on first cached call and keyed by resource path; a path Resources.Load cannot find
	/// is stored as null and is not retried.
	/// </summary>
	static Dictionary<string, Mesh> meshs;
	static Dictionary<string, Material> materials;

	static Dictionary<string, Sprite> sprites;

    public static Mesh mesh(string key, bool useCache=true)
	{
		// An uncached call neither reads nor fills the dictionary.
		if (!useCache)
		{
			return Resources.Load<Mesh>(key);
		}

		if (meshs == null)
			meshs = new Dictionary<string, Mesh>();

		// On a miss the asset is loaded once, and every later call with this key returns the
		// stored entry.
		if (!meshs.ContainsKey(key))
		{
			meshs.Add(key, Resources.Load<Mesh>(key));
		}
		return meshs [key];

    }

    public static Material material(string key, bool useCache=true)
	{
		if (!useCache)
		{
			return Resources.Load<Material>(key);
		}
		if (materials == null)
			materials = new Dictionary<string, Material>();

		if (!materials.ContainsKey(key))
		{
			materials.Add(key, Resources.Load<Material>(key));
		}
		return materials [key];

	}

	public static Sprite sprite(string key, bool useCache=true)
	{
		if (!useCache)
		{
			return Resources.Load<Sprite>(key);
		}
		if (sprites == null)
			sprites = new Dictionary<string, Sprite>();

		if (!sprites.ContainsKey(key))
		{
			sprites.Add(key, Resources.Load<Sprite>(key));
		}
		return sprites [key];

	}

	public static Sprite GetIcon(string key, bool useCache = true)
	{
		Sprite result = null;

		string path = string.Empty;

		// result is still null here, so the branch always runs: key "sword" loads "icon/sword".
		if (result == null)
		{
			path = "icon/";
			result = MyLoad.sprite(path + key, useCache);
		}

		return result;

	}

    public static Sprite GetIcon(Currency currency)
    {
        // An unlisted currency returns null; these loads pass false, so they stay out of the
        // sprite cache.
        switch (currency)
        {
            case Currency.GOLD:
                return MyLoad.sprite("UI/Shop/Icon_Gold", false);
            case Currency.SAPPHIRE:
                return MyLoad.sprite("UI/Shop/sapphire", false);
            case Currency.ADS:
                return MyLoad.sprite("UI/Shop/Adsads", false);
            case Currency.ANCILLARY:
                return MyLoad.sprite("UI/Shop/ancillary", false);
            default:
                return null;
        }
    }    
}
