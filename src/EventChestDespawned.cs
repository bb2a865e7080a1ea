/// <summary>
/// Holds an array of chest unique ids; the constructor leaves it null until assigned.
/// </summary>
public class EventChestDespawned : WorldEvents
{
    public int[] objectsUniqueId;

    public EventChestDespawned()
    {
    }
}
