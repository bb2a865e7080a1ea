/// <summary>
/// Names of the item type lists in the items text asset.
/// </summary>
public enum ItemGlobalPropertiesListType
{
    armor,
    weapon
}
