/// <summary>
/// SystemEvents payload holding the authenticated flag passed in for a login result.
/// </summary>
public class EventGPGSLogin : SystemEvents
{
    public bool authenticated;

    public EventGPGSLogin(bool authenticated)
    {
        this.authenticated = authenticated;
    }
}
