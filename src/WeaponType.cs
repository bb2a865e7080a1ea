/// <summary>
/// Item type: the kind of tool or weapon, or food. Hand is the default (no tool).
/// </summary>
public enum WeaponType
{
    Hand,
    Bow,
    Axe,
    Pickaxe,
    Food
}
