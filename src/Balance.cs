/*
 * Static front over the saved balance data. Every member reads the collection from ParseObjects on
 * each access, and every write stores it back through Save at once. Money is read and written per
 * currency through Get and Set, and Add builds on Set, so only Set raises the balance event.
 */
using System.Collections.Generic;
using Survival.Save;

/// <summary>
/// The player's money and bought unlocks, kept in ParseObjects.CurrentBalance (data/balance). A
/// change of a money balance raises EventUpdateBalance with the change.
/// </summary>
public static class Balance
{
    /// <summary>
    /// Not cached, so a replaced collection in ParseObjects is seen at once.
    /// </summary>
    private static BalanceDataCollection Data
    {
        get { return ParseObjects.instance.CurrentBalance; }
    }

    // Setting the collection back saves it.
    private static void Save()
    {
        ParseObjects.instance.CurrentBalance = Data;
    }

    public static bool noAds
    {
        get { return Data.NoAds; }
        set { Data.NoAds = value; Save(); }
    }

    public static bool pixelMod
    {
        get { return Data.PixelMod; }
        set { Data.PixelMod = value; Save(); }
    }

    public static bool eggMap
    {
        get { return Data.EggMap; }
        set { Data.EggMap = value; Save(); }
    }

    /// <summary>
    /// Always the opposite of noAds; it has no store of its own.
    /// </summary>
    public static bool showAds
    {
        get { return !noAds; }
    }

    public static int golds
    {
        get { return Get(Currency.GOLD); }
        set { Set(Currency.GOLD, value); }
    }

    public static int crystalEgg
    {
        get { return Get(Currency.SAPPHIRE); }
        set { Set(Currency.SAPPHIRE, value); }
    }

    /// <summary>
    /// Any currency other than the three kept reads as 0.
    /// </summary>
    public static int Get(Currency currency)
    {
        switch (currency)
        {
            case Currency.GOLD:
                return (int)Data.Golds;
            case Currency.SAPPHIRE:
                return (int)Data.CrystalEggs;
            case Currency.ANCILLARY:
                return (int)Data.Ancillary;
            default:
                return 0;
        }
    }

    /// <summary>
    /// A negative amount subtracts. For example, with 100 gold, Add(GOLD, -30) sets 70, and the
    /// event carries -30.
    /// </summary>
    public static void Add(Currency currency, int amount)
    {
        Set(currency, Get(currency) + amount);
    }

    /// <summary>
    /// A null list or null entry is skipped; each entry saves and raises its own event.
    /// </summary>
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
        // Taken before the write, since Get afterwards would return the new value.
        int delta = value - Get(currency);
        switch (currency)
        {
            case Currency.GOLD:
                Data.Golds = value;
                break;
            case Currency.SAPPHIRE:
                Data.CrystalEggs = value;
                break;
            case Currency.ANCILLARY:
                Data.Ancillary = value;
                break;
            // Returns before Save, so other currencies are neither stored nor announced.
            default:
                return;
        }
        // Saves even when the value is unchanged; only a nonzero change raises the event.
        Save();
        if (delta != 0)
            Events.instance.Raise(new EventUpdateBalance(currency, delta));
    }

    /// <summary>
    /// Builds the key from the enum name, so GOLD looks up "#CurrencyGOLDInfo"; the description
    /// adds "Info2".
    /// </summary>
    public static string GetNameLocalization(Currency currency)
    {
        return Localization.GetText("#Currency" + currency + "Info");
    }

    public static string GetDescriptionLocalization(Currency currency)
    {
        return Localization.GetText("#Currency" + currency + "Info2");
    }
}
