/// <summary>
/// Inventory filter categories (no member is named by the code).
/// </summary>
public enum ItemInventoryType
{
}
