namespace MyHelpers
{
    /// <summary>
    /// What an essence award name stands for: an item, a pet or a currency.
    /// </summary>
    public enum ShopTemplateCategory
    {
        None,
        Item,
        Pet,
        Gold,
        Sapphire,
        Ancillary
    }
}
