/// <summary>
/// Shop tab a shop template belongs to.
/// </summary>
public enum ShopItemType
{
    ITEM,
    GOLD,
    SAPPHIRE,
    SPECIAL
}
