using System.Collections.Generic;

/// <summary>
/// The wild animals' HP as the player's fights left them. Each animal's controller enters its
/// animal here at full HP.
/// </summary>
public class PlayerAnimals
{
    public List<AnimalHealth> animals = new List<AnimalHealth>();

    /// <summary>
    /// The animal's record, or null when it has none.
    /// </summary>
    public AnimalHealth GetAnimal(int uniqueId, int typeId)
    {
        return animals.Find(x => x.uniqueId == uniqueId && x.typeId == typeId);
    }
}
