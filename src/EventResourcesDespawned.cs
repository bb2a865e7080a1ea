/// <summary>
/// Holds an array of resource unique ids; the constructor leaves it null until assigned.
/// </summary>
public class EventResourcesDespawned : WorldEvents
{
    public int[] objectsUniqueId;

    public EventResourcesDespawned()
    {
    }
}
