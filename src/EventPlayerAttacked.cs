/// <summary>
/// Holds the UniqueObject u_obj passed to the constructor for this player event.
/// </summary>
public class EventPlayerAttacked : WorldEvents
{
    public UniqueObject u_obj;
    public EventPlayerAttacked(UniqueObject u_obj)
    {
        this.u_obj = u_obj;
    }
}
