/// <summary>
/// Holds the PlayerItemsTemplate passed to the constructor, for a quick equip.
/// </summary>
public class EventQuickItemEqip : WorldEvents
{
    public PlayerItemsTemplate item;

    public EventQuickItemEqip(PlayerItemsTemplate item)
    {
        this.item = item;
    }
}
