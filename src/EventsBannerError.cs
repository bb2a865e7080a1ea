/// <summary>
/// GFEvents type with no payload, so the event's type is its only information.
/// </summary>
public class EventsBannerError : GFEvents
{

    public EventsBannerError()
    {
    }
}
