/// <summary>
/// Shop section of a template; GOLD and SAPPHIRE are the currency packs (sale bonuses use them).
/// </summary>
public enum ShopCategory
{
    Resources,
    Instruments,
    Weapons,
    Clothes,
    Buildings,
    GOLD,
    SAPPHIRE
}
