/// <summary>
/// Where an item is worn; Inventory means it cannot be equipped.
/// </summary>
public enum EquipedSlot
{
    Inventory,
    RightArm,
    LeftArm,
    BothArm
}
