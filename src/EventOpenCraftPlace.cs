/// <summary>
/// Holds the string type passed to the constructor, naming the craft place.
/// </summary>
public class EventOpenCraftPlace : WorldEvents
{
    public string type;
    public EventOpenCraftPlace(string type)
    {
        this.type = type;
    }
}
