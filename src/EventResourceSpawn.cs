/// <summary>
/// Holds the unique object id of one resource, passed to the constructor.
/// </summary>
public class EventResourceSpawn : WorldEvents
{
    public int objectUniqueId;
    public EventResourceSpawn(int objectUniqueId)
    {
        this.objectUniqueId = objectUniqueId;
    }
}
