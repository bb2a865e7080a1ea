/// <summary>
/// Holds the UniqueObject u_obj passed to the constructor for this pet event.
/// </summary>
public class EventPetAttacked : WorldEvents
{
    public UniqueObject u_obj;
    public EventPetAttacked(UniqueObject u_obj)
    {
        this.u_obj = u_obj;
    }
}
