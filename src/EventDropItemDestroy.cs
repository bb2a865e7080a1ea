/// <summary>
/// Holds the int id passed to the constructor as its only payload.
/// </summary>
public class EventDropItemDestroy : WorldEvents
{
    public int id;

    public EventDropItemDestroy(int id)
    {
        this.id = id;
    }
}
