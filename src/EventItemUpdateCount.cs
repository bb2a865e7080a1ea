/// <summary>
/// Holds an item and a signed delta, the change in its count, set at construction.
/// </summary>
public class EventItemUpdateCount : WorldEvents
{
    public PlayerItemsTemplate item;
    public int delta;

    public EventItemUpdateCount(PlayerItemsTemplate item, int delta)
    {
        this.item = item;
        this.delta = delta;
    }
}
