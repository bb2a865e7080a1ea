/// <summary>
/// A wild animal's temper toward the player.
/// </summary>
public enum NPCAIEnum
{
    AGGRESSIVE,
    INDIFFERENT,
    SHY,
    GUARD,
    RUNAWAY
}
