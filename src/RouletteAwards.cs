using System.Collections.Generic;

/// <summary>
/// A rolled reward: items by name and money by currency. Adding the same item name or currency
/// again raises the amount of the existing entry.
/// </summary>
public class RouletteAwards
{
    public List<ShopTemplateActionsItems> items = new List<ShopTemplateActionsItems>();
    public List<ShopTemplateActionsMoney> moneys = new List<ShopTemplateActionsMoney>();

    public RouletteAwards()
    {
    }

    public void AddItem(string name, int amount)
    {
        ShopTemplateActionsItems item = items.Find(r => r.name == name);
        if (item != null)
        {
            item.amount += amount;
            return;
        }
        items.Add(new ShopTemplateActionsItems(name) { amount = amount });
    }

    public void AddMoney(Currency currency, int amount)
    {
        ShopTemplateActionsMoney money = moneys.Find(r => r.currency == currency);
        if (money != null)
        {
            money.amount += amount;
            return;
        }
        moneys.Add(new ShopTemplateActionsMoney(currency.ToString(), currency, amount));
    }

    /// <summary>
    /// Merges every item and money of the other reward into this one.
    /// </summary>
    public void AddAward(RouletteAwards award)
    {
        if (award == null)
            return;
        foreach (ShopTemplateActionsItems item in award.items)
            AddItem(item.name, item.amount);
        foreach (ShopTemplateActionsMoney money in award.moneys)
            AddMoney(money.currency, money.amount);
    }
}
