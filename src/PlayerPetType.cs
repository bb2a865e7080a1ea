/// <summary>
/// Behaviour of the player's pet.
/// </summary>
public enum PlayerPetType
{
    GUARD
}
