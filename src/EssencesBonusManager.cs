using System.Collections.Generic;
using System.Linq;
using MyHelpers;

/// <summary>
/// Adds the bonuses of the running essences (ParseObjects.Essences) to a reward set.
/// </summary>
public class EssencesBonusManager
{
    private static EssencesBonusManager _instance;

    public static EssencesBonusManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EssencesBonusManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The given reward (a null list counts as empty) plus the essence bonuses for this source; never
    /// null. An essence counts its own good in the reward (an item or pet by name, money by
    /// currency name); each award then adds CountIssued of its good for every CountRequired.
    /// </summary>
    public ShopTemplate CheckForBonus(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
        ShopTemplateActionsPet[] pets, EssenceSourceEnum source)
    {
        items = items ?? new ShopTemplateActionsItems[0];
        money = money ?? new ShopTemplateActionsMoney[0];
        pets = pets ?? new ShopTemplateActionsPet[0];
        var bonusItems = new List<ShopTemplateActionsItems>(items);
        var bonusMoney = new List<ShopTemplateActionsMoney>(money);
        var bonusPets = new List<ShopTemplateActionsPet>(pets);

        foreach (Essences essence in ParseObjects.instance.Essences.Essences)
        {
            EssencesAwards[] awards = essence.IsUpToDate() ? essence.GetAwards(source) : null;
            if (awards == null)
            {
                continue;
            }
            // Counted on the given reward only, not on what an earlier essence added.
            int amount = items.Where(i => i.name == essence.Name).Sum(i => i.amount)
                + money.Where(m => m.currency.ToString() == essence.Name).Sum(m => m.amount)
                + pets.Count(p => p.name == essence.Name);
            foreach (EssencesAwards award in awards)
            {
                int issued = award.CountIssued * award.GetMultiplier(amount);
                if (issued <= 0)
                {
                    continue;
                }
                switch (award.GetCategory())
                {
                    case ShopTemplateCategory.Item:
                        bonusItems.Add(new ShopTemplateActionsItems(award.Name) { amount = issued });
                        break;
                    case ShopTemplateCategory.Pet:
                        for (int i = 0; i < issued; i++)
                        {
                            bonusPets.Add(new ShopTemplateActionsPet(award.Name, NPCColorEnum.NORMAL));
                        }
                        break;
                    case ShopTemplateCategory.Gold:
                        bonusMoney.Add(new ShopTemplateActionsMoney(award.Name, Currency.GOLD, issued));
                        break;
                    case ShopTemplateCategory.Sapphire:
                        bonusMoney.Add(new ShopTemplateActionsMoney(award.Name, Currency.SAPPHIRE, issued));
                        break;
                    case ShopTemplateCategory.Ancillary:
                        bonusMoney.Add(new ShopTemplateActionsMoney(award.Name, Currency.ANCILLARY, issued));
                        break;
                }
            }
        }

        return new ShopTemplate
        {
            items = bonusItems.ToArray(),
            money = bonusMoney.ToArray(),
            pet = bonusPets.ToArray()
        };
    }
}
