/// <summary>
/// Base of the events of the ad and promo services.
/// </summary>
public class GFEvents : GameEvent
{
}
