/// <summary>
/// Bus event with no data; its exact type alone is the signal.
/// </summary>
public class EventAttackResource : WorldEvents
{
    public EventAttackResource()
    {
    }
}
