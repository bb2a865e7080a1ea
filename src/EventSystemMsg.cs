/// <summary>
/// Holds the message string passed to the constructor as its only payload.
/// </summary>
public class EventSystemMsg : WorldEvents
{
    public string msg;

    public EventSystemMsg(string msg)
    {
        this.msg = msg;
    }
}
