/// <summary>
/// Game difficulty chosen for a new game.
/// </summary>
public enum Difficult
{
    EASY,
    HARD
}
