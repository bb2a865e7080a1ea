/// <summary>
/// Holds the DropBox reference passed to the constructor as its only payload.
/// </summary>
public class EventDropItem : WorldEvents
{
    public DropBox box;

    public EventDropItem(DropBox box)
    {
        this.box = box;
    }
}
