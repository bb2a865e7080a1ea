using System.Collections.Generic;

/// <summary>
/// The player's money and bought unlocks. A change of a money balance raises EventUpdateBalance
/// with the change.
/// </summary>
public static class Balance
{
    private static int _golds;
    private static int _crystalEgg;
    private static int _ancillary;

    public static bool noAds;
    public static bool pixelMod;
    public static bool eggMap;

    public static bool showAds
    {
        get { return !noAds; }
    }

    public static int golds
    {
        get { return _golds; }
        set { Set(Currency.GOLD, value); }
    }

    public static int crystalEgg
    {
        get { return _crystalEgg; }
        set { Set(Currency.SAPPHIRE, value); }
    }

    public static int Get(Currency currency)
    {
        switch (currency)
        {
            case Currency.GOLD:
                return _golds;
            case Currency.SAPPHIRE:
                return _crystalEgg;
            case Currency.ANCILLARY:
                return _ancillary;
            default:
                return 0;
        }
    }

    public static void Add(Currency currency, int amount)
    {
        Set(currency, Get(currency) + amount);
    }

    public static void Add(IEnumerable<ShopTemplateActionsMoney> moneys)
    {
        if (moneys == null)
            return;
        foreach (ShopTemplateActionsMoney money in moneys)
        {
            if (money != null)
                Add(money.currency, money.amount);
        }
    }

    /// <summary>
    /// Only GOLD, SAPPHIRE and ANCILLARY are kept; the other currencies are not balances.
    /// </summary>
    private static void Set(Currency currency, int value)
    {
        int delta = value - Get(currency);
        switch (currency)
        {
            case Currency.GOLD:
                _golds = value;
                break;
            case Currency.SAPPHIRE:
                _crystalEgg = value;
                break;
            case Currency.ANCILLARY:
                _ancillary = value;
                break;
            default:
                return;
        }
        if (delta != 0)
            Events.instance.Raise(new EventUpdateBalance(currency, delta));
    }

    public static string GetNameLocalization(Currency currency)
    {
        return Localization.GetText("#Currency" + currency + "Info");
    }

    public static string GetDescriptionLocalization(Currency currency)
    {
        return Localization.GetText("#Currency" + currency + "Info2");
    }
}
