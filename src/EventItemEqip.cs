/// <summary>
/// Holds the PlayerItemsTemplate passed to the constructor, naming the item to equip.
/// </summary>
public class EventItemEqip : WorldEvents
{
    public PlayerItemsTemplate item;

    public EventItemEqip(PlayerItemsTemplate item)
    {
        this.item = item;
    }
}
