/// <summary>
/// Holds the unique object id of one chest, passed to the constructor.
/// </summary>
public class EventChestDespawn : WorldEvents
{
    public int objectUniqueId;

    public EventChestDespawn(int objectUniqueId)
    {
        this.objectUniqueId = objectUniqueId;
    }
}
