/// <summary>
/// The wild animals' HP as the player's fights left them.
/// </summary>
public class PlayerAnimals
{
    /// <summary>
    /// The animal's record, or null when it has none.
    /// </summary>
    public AnimalHealth GetAnimal(int uniqueId, int typeId)
    {
        throw new System.NotImplementedException();
    }
}
