/// <summary>
/// Bus event with no data; listeners match it by exact type alone.
/// </summary>
public class EventBuyItemEnd : WorldEvents
{
    public EventBuyItemEnd()
    {
    }
}
