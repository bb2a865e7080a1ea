/// <summary>
/// Holds a Currency and an int count, both passed to the constructor.
/// </summary>
public class EventRewardGold : WorldEvents
{
    public Currency currency;
    public int count;
    public EventRewardGold(Currency currency, int count)
    {
        this.currency = currency;
        this.count = count;
    }
}
