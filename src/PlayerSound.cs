/// <summary>
/// Sounds of the player.
/// </summary>
public static class PlayerSound
{
    public static void TakeItem()
    {
        throw new System.NotImplementedException();
    }

    public static void SwitchPlayerPetType(PlayerPetType type)
    {
        throw new System.NotImplementedException();
    }
}
