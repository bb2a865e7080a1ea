using Newtonsoft.Json;

/// <summary>
/// An item grant: item name and amount; Weight is the chance weight in random reward lists.
/// </summary>
public class ShopTemplateActionsItems : ShopTemplateAction
{
    public int amount = 1;
    public float Weight;

    public ShopTemplateActionsItems()
    {
    }

    public ShopTemplateActionsItems(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// The catalogue entry of the item, or null for an unknown name.
    /// </summary>
    [JsonIgnore]
    public ItemTemplate itemInfo
    {
        get { return ParseObjects.instance.items.GetTemplate(name); }
    }
}
