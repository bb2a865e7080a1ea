/// <summary>
/// Behaviour of the player's pet; the switch button steps through them in this order.
/// </summary>
public enum PlayerPetType
{
    GUARD,
    AGGRESSIVE,
    PASSIVE
}
