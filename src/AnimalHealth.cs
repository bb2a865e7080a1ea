/// <summary>
/// The live HP of one wild animal, found by its unique and type ids.
/// </summary>
public class AnimalHealth
{
    public int uniqueId;
    public int typeId;
    public float hp;
}
