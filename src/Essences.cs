/*
 * Models a time-limited essence offer read from JSON, with a date window and per-source award
 * lists. GetAwards chooses a source's awards, and IsUpToDate compares network UTC time with the
 * window. Each award converts an amount into a whole multiplier and maps its name to a shop
 * category.
 */
using System;
using MyHelpers;
using Newtonsoft.Json;
using System.Linq;
using UnityEngine;

public class Essences
{
    [JsonProperty("date_start")]	public DateTime	DateStart			= new DateTime(2000, 1, 1);
    [JsonProperty("date_end")]		public DateTime DateEnd				= new DateTime(2030, 1, 1);
    [JsonProperty("name")]			public string	Name				= null;
    [JsonProperty("source")]		public EssencesSource[] Source		= null;

    public EssencesAwards[] GetAwards (EssenceSourceEnum essenceSource)
    {
        // A source entry named none takes precedence over a specific match, so its awards apply to
        // every requested source.
        var result = Source.FirstOrDefault(source => source.Name == EssenceSourceEnum.none);

        if (result != null)
            return result.Awards;

        result = Source.FirstOrDefault(source => source.Name == essenceSource);

        if (result != null)
            return result.Awards;

        return null;
    }

    public bool IsUpToDate ()
    {
        DateTime currentDate = MyNetworkTime.Instance.GetTimeUTC();

        // Both bounds are exclusive, so at exactly DateStart or DateEnd the offer is not current.
        return currentDate > DateStart && currentDate < DateEnd;
    }
}

public class EssencesAwards
{
    [JsonProperty("name")]				public string	Name			= null;
    [JsonProperty("count_issued")]		public int		CountIssued		= 0;
    [JsonProperty("count_required")]	public int		CountRequired	= 0;

    public int GetMultiplier (int amount)
    {
        // Integer division truncates: an amount of 25 with CountRequired 10 gives 2.
        return amount / CountRequired;
    }

    public ShopTemplateCategory GetCategory ()
    {
        // Checks run in this order, so an item template with this name wins over a pet or currency
        // match.
        if (ParseObjects.instance.items.GetTemplate(Name) != null)
            return ShopTemplateCategory.Item;

        if (ParseObjects.instance.npcs.GetTemplateByName(Name) != null)
            return ShopTemplateCategory.Pet;

        if (Name == "SAPPHIRE")
            return ShopTemplateCategory.Sapphire;

        if (Name == "GOLD")
            return ShopTemplateCategory.Gold;

        if (Name == "ANCILLARY")
            return ShopTemplateCategory.Ancillary;

        return ShopTemplateCategory.None;
    }
}

public class EssencesSource
{
    [JsonProperty("awards")]	public EssencesAwards[] Awards	= null;
    [JsonProperty("name")]		public EssenceSourceEnum Name	= EssenceSourceEnum.none;
}
