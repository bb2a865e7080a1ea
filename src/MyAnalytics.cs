/*
 * Turns each analytics event into one log line: every public method passes its event name and
 * arguments to Log, which joins them as name(arg, arg, ...). No method returns a value or keeps
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Analytics events. No analytics service is reachable, so each event is written to the log.
/// </summary>
public static class MyAnalytics
{
    private static void Log(string name, params object[] args)
    {
        // string.Join calls ToString on each argument, so enums print their member names. For
        // example, Tutorial(3) gives "Analytics: Tutorial(3)", and an event with no arguments ends
        // in ().
        Debug.Log("Analytics: " + name + "(" + string.Join(", ", args) + ")");
    }

    public static void LaunchApp()
    {
        Log("LaunchApp");
    }

    public static void FirstLaunchBegin()
    {
        Log("FirstLaunchBegin");
    }

    public static void PlayerEnter(ABTestVersion version)
    {
        Log("PlayerEnter", version);
    }

    public static void Tutorial(int step)
    {
        Log("Tutorial", step);
    }

    public static void SetDifficult(Difficult difficult)
    {
        Log("SetDifficult", difficult);
    }

    public static void SaveAndExit()
    {
        Log("SaveAndExit");
    }

    public static void EquipItem(string item)
    {
        Log("EquipItem", item);
    }

    public static void BuyInapp(string name)
    {
        Log("BuyInapp", name);
    }

    public static void SelectInapp(string name)
    {
        Log("SelectInapp", name);
    }

    public static void BuyOffer(string name)
    {
        Log("BuyOffer", name);
    }

    public static void SelectOffer(string name)
    {
        Log("SelectOffer", name);
    }

    public static void OfferStatistic(string kind, string name)
    {
        Log("OfferStatistic", kind, name);
    }

    /// <summary>
    /// Only place and name are written; the product metadata is taken but not logged.
    /// </summary>
    public static void AppsFlyerLogPurchases(ProductMetadata product, string place, string name)
    {
        Log("AppsFlyerLogPurchases", place, name);
    }

    /// <summary>
    /// A null list logs nothing and null entries are skipped. Each remaining money gets its own
    /// line with its currency, amount and place.
    /// </summary>
    public static void AddCurrency(IEnumerable<ShopTemplateActionsMoney> moneys, string place)
    {
        if (moneys == null)
            return;
        foreach (ShopTemplateActionsMoney money in moneys)
        {
            if (money != null)
                Log("AddCurrency", money.currency, money.amount, place);
        }
    }

    public static void SpendCurrency(Currency currency, int amount, string place, string item)
    {
        Log("SpendCurrency", currency, amount, place, item);
    }

    /// <summary>
    /// The template's name is read directly, so a null template throws here; the same holds for
    /// ResourceBuy.
    /// </summary>
    public static void ResourceSelect(ShopTemplate template)
    {
        Log("ResourceSelect", template.name);
    }

    public static void ResourceBuy(ShopTemplate template, string place)
    {
        Log("ResourceBuy", template.name, place);
    }

    public static void ShopPageView(ShopItemType type, string reason, string page)
    {
        Log("ShopPageView", type, reason, page);
    }

    public static void ShopExit(ShopItemType type)
    {
        Log("ShopExit", type);
    }

    public static void ShopAds(string adsCategory, string shopCategory, string name)
    {
        Log("ShopAds", adsCategory, shopCategory, name);
    }

    public static void SpinRoulette(Currency currency, int cost, int count)
    {
        Log("SpinRoulette", currency, cost, count);
    }

    /// <summary>
    /// Only the currency is written; the awards themselves are not logged.
    /// </summary>
    public static void RouletteAwards(Currency currency, RouletteAwards awards)
    {
        Log("RouletteAwards", currency);
    }
}
