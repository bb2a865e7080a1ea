/// <summary>
/// Holds the PlayerItemsTemplate passed to the constructor, naming the item to delete.
/// </summary>
public class EventItemDelete : WorldEvents
{
    public PlayerItemsTemplate item;
    public EventItemDelete(PlayerItemsTemplate item)
    {
        this.item = item;
    }
}
