/// <summary>
/// Money kinds of the game: balances, shop prices and rewards.
/// </summary>
public enum Currency
{
    GOLD,
    SAPPHIRE,
    ADS,
    ANCILLARY,
    COIN,
    REAL,
    SNUCK
}
