/// <summary>
/// Bus event carrying the unique id of the animal to despawn.
/// </summary>
public class EventAnimalDespawn : WorldEvents
{
    public int objectUniqueId;

    public EventAnimalDespawn(int objectUniqueId)
    {
        this.objectUniqueId = objectUniqueId;
    }
}
