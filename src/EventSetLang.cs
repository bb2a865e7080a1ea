/// <summary>
/// SystemEvents type with no payload, so the event's type is its only information.
/// </summary>
public class EventSetLang : SystemEvents
{
    public EventSetLang()
    {
    }
}
