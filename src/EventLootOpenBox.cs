/// <summary>
/// Holds the DropBox passed to the constructor, naming the box to open.
/// </summary>
public class EventLootOpenBox : WorldEvents
{
    public DropBox box;

    public EventLootOpenBox(DropBox box)
    {
        this.box = box;
    }
}
