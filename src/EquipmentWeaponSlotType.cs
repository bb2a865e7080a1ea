/// <summary>
/// Where an equipped item's model hangs on the character (SlotForEquipment).
/// </summary>
public enum EquipmentWeaponSlotType
{
}
