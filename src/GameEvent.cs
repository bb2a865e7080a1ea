/// <summary>
/// Base of every event sent through Events.
/// </summary>
public class GameEvent
{
}
