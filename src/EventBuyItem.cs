/// <summary>
/// Bus event carrying the name of the item being bought.
/// </summary>
public class EventBuyItem : WorldEvents
{
    public string name;

    public EventBuyItem(string name)
    {
        this.name = name;
    }
}
