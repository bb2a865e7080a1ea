/// <summary>
/// Base of the application-level events (language, services).
/// </summary>
public class SystemEvents : GameEvent
{
}
