/// <summary>
/// Holds the int id passed to the constructor, naming the chest opened.
/// </summary>
public class EventPlayerChestOpen : WorldEvents
{
    public int id;

    public EventPlayerChestOpen(int id)
    {
        this.id = id;
    }
}
