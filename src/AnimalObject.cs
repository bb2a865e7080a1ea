/// <summary>
/// A wild animal in the world (tag "Animals"), spawned and despawned by its unique id.
/// </summary>
public class AnimalObject : UniqueObject
{
}
