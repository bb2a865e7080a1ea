/// <summary>
/// Holds the PlayerItemsTemplate passed to the constructor, as EventItemEqip does.
/// </summary>
public class EventItemEqipNoAniamtion : WorldEvents
{
    public PlayerItemsTemplate item;

    public EventItemEqipNoAniamtion(PlayerItemsTemplate item)
    {
        this.item = item;
    }
}
