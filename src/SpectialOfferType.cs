/// <summary>
/// The special offer the shop can open on (name spelt as its callers spell it).
/// </summary>
public enum SpectialOfferType
{
    None,
    Sapphire,
    Gold,
    Axe,
    PickAxe,
    Special
}
