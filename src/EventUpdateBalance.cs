/// <summary>
/// Holds a Currency and a signed delta, the change in its balance, set at construction.
/// </summary>
public class EventUpdateBalance : WorldEvents
{
    public Currency currency;
    public int delta;

    public EventUpdateBalance(Currency currency, int delta)
    {
        this.currency = currency;
        this.delta = delta;
    }
}
