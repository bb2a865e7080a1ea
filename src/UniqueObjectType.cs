/// <summary>
/// Kind of world object in a world-cell update (EventUpdateWorldCell). No kind is named in the code.
/// </summary>
public enum UniqueObjectType
{
}
