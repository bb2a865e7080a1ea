/// <summary>
/// Colour variants of a tamed creature.
/// </summary>
public enum NPCColorEnum
{
    NORMAL
}
