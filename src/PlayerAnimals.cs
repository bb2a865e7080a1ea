using System.Collections.Generic;

/// <summary>
/// The wild animals' HP as the player's fights left them. Each animal's controller enters its
/// animal here at full HP.
/// </summary>
public class PlayerAnimals
{
    /// <summary>
    /// One record per animal the player has hurt and not yet killed.
    /// </summary>
    public List<AnimalHealth> animals = new List<AnimalHealth>();

    /// <summary>
    /// The animal's record, or null when it has none.
    /// </summary>
    public AnimalHealth GetAnimal(int uniqueId, int typeId)
    {
        return animals.Find(a => a.uniqueId == uniqueId && a.typeId == typeId);
    }
}
