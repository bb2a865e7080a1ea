/// <summary>
/// Holds the PlayerItemsTemplate whose durability changed, passed to the constructor.
/// </summary>
public class EventItemUpdateDurability : WorldEvents
{
    public PlayerItemsTemplate item;
    public EventItemUpdateDurability(PlayerItemsTemplate item)
    {
        this.item = item;
    }
}
