/// <summary>
/// How a resource's hits are counted.
/// </summary>
public enum ResourcesTypeHP
{
    hp
}
