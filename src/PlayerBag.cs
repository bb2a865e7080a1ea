/// <summary>
/// The backpack: how many stacks the inventory holds (30 in a new game).
/// </summary>
public class PlayerBag
{
    public int size = 30;
}
