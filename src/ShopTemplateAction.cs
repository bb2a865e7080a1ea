/// <summary>
/// Base of one granted entry (item, money or pet) of a shop template, offer, sale or incident.
/// </summary>
public class ShopTemplateAction
{
    public string name;
}
