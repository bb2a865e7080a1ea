/// <summary>
/// Holds the unique object id of one resource, passed to the constructor.
/// </summary>
public class EventResourceDespawn : WorldEvents
{
    public int objectUniqueId;
    public EventResourceDespawn(int objectUniqueId)
    {
        this.objectUniqueId = objectUniqueId;
    }
}
