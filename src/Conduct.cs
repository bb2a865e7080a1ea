/// <summary>
/// How a shop slot behaves after a purchase.
/// </summary>
public enum Conduct
{
    STATIC,
    TIMER,
    INVENTORY,
    PURCHASED,
    DINO
}
