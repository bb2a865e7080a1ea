/// <summary>
/// Holds the isOnAttack argument, stored under the field name OnAttack.
/// </summary>
public class EventOnAttack : WorldEvents
{
    public bool OnAttack;
    public EventOnAttack(bool isOnAttack)
    {
        OnAttack = isOnAttack;
    }
}
