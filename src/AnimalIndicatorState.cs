/// <summary>
/// What the indicator over an animal shows, by the player's distance.
/// </summary>
public enum AnimalIndicatorState
{
    Default,
    Mode,
    State,
    Hp,
    None
}
