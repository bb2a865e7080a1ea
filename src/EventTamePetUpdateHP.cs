/// <summary>
/// WorldEvents type with no payload, so the event's type is its only information.
/// </summary>
public class EventTamePetUpdateHP : WorldEvents
{
    public EventTamePetUpdateHP()
    {
    }
}
