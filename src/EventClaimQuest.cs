/// <summary>
/// GameEvent with no payload, so the event's type is its only information.
/// </summary>
public class EventClaimQuest : GameEvent
{
    public EventClaimQuest()
    {
    }
}
