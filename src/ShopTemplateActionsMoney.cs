/// <summary>
/// A money grant: amount of one currency; Weight is the chance weight in random reward lists.
/// </summary>
public class ShopTemplateActionsMoney : ShopTemplateAction
{
    public Currency currency;
    public int amount;
    public float Weight;

    public ShopTemplateActionsMoney()
    {
    }

    public ShopTemplateActionsMoney(string name, Currency currency, int amount)
    {
        this.name = name;
        this.currency = currency;
        this.amount = amount;
    }
}
