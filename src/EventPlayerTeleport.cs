/// <summary>
/// WorldEvents type with no payload, so the event's type is its only information.
/// </summary>
public class EventPlayerTeleport : WorldEvents
{
    public EventPlayerTeleport()
    {
    }
}
