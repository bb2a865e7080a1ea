/// <summary>
/// The backpack: how many stacks the inventory holds.
/// </summary>
public class PlayerBag
{
    public int size;
}
