/// <summary>
/// Holds the unique object id of one chest, passed to the constructor.
/// </summary>
public class EventChestSpawn : WorldEvents
{
    public int objectUniqueId;

    public EventChestSpawn(int objectUniqueId)
    {
        this.objectUniqueId = objectUniqueId;
    }
}
