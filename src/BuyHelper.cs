/*
 * Applies purchase results to the player: money goes to Balance, items to the inventory and pets
 * to the pet collection. The array overload handles each kind only when its array is non-null, and
 * while a SceneIsland exists it builds an AtomicGet record per entry holding the player's x/z
 * position, network UTC time, the source and the paying currency. Items also trigger a deferred
 * save of inventory and buildings.
 */
using Survival.Incendent;
using Survival.Interface.Audio;
using System;
using UniRx;

public static class BuyHelper
{
    private static Action<long> onTickWrite;
    /// <summary>
    /// Applies all three parts of the template with no null checks, so the template and its fields
    /// must be usable as they are.
    /// </summary>
    public static void Buy(ShopTemplate template)
    {
        Balance.Add(template.money);
        MyPlayer.instance.AddItem(template.items, "Buy", false);
        MyPlayer.instance.petCollection.Buy(template.pet);
    }

    /// <summary>
    /// Null skips both the grant and the records for that kind; an empty array still calls the
    /// grant but builds no records.
    /// </summary>
    public static void Buy(ShopTemplateActionsItems[] items,ShopTemplateActionsMoney[] moneys,ShopTemplateActionsPet[] pets,Currency curr,Survival.Incendent.ActionEntityWhereFrom froms) 
    {
        if (moneys != null)
        {
            Balance.Add(moneys);
			
			// Records read SceneIsland.instance.player.position, so they are only built when that
			// scene object exists.
			if (SceneIsland.instance != null)
				foreach (ShopTemplateActionsMoney money in moneys)
				{

					Survival.Incendent.AtomicGet action = new Survival.Incendent.AtomicGet();
					action.Position = new Survival.Incendent.Coordinate()
					{
						X = SceneIsland.instance.player.position.x,
						Z = SceneIsland.instance.player.position.z
					};
					// Time comes from the network clock, not the device clock.
					action.Time = MyNetworkTime.Instance.GetTimeUTC();
					action.What = new Survival.Incendent.ActionEntityWhatCurrency()
						{ Name = money.name, Amount = money.amount };
					action.From = froms;
					// Every record of this purchase carries the same currency, given by curr.
					action.With = new Survival.Incendent.ActionEntityWhereWithCurrency()
						{ Name = curr.ToString(), Subtype = curr };
				}
		
        }

        if (items != null)
        {
            MyPlayer.instance.AddItem(items, "Buy", false);

            if (SceneIsland.instance != null)
            {
                // The save runs one second after AddItem on a UniRx timer, outside this call, and
                // only when SceneIsland exists.
                Observable.Timer(TimeSpan.FromSeconds(1))
                    .Subscribe(x =>
                    {
                        MyPlayer.instance.SaveInventory();
                        MyPlayer.instance.SaveBuildings();
                    });

                foreach (ShopTemplateActionsItems item in items)
                {

                    Survival.Incendent.AtomicGet action = new Survival.Incendent.AtomicGet();
                    action.Position = new Survival.Incendent.Coordinate()
                    {
                        X = SceneIsland.instance.player.position.x,
                        Z = SceneIsland.instance.player.position.z
                    };
					action.Time = MyNetworkTime.Instance.GetTimeUTC();
                    // Item records also need item.itemInfo for the subtype, so it must be set on
                    // each entry.
                    action.What = new Survival.Incendent.ActionEntityWhatItem()
                    {
                        Name = item.name,
                        Subtype = item.itemInfo.type,
                        Amount = item.amount
                    };
                    action.From = froms;
                    action.With = new Survival.Incendent.ActionEntityWhereWithCurrency()
                    { Name = curr.ToString(), Subtype = curr };
                }
            }
		}

        if (pets != null)
		{
            MyPlayer.instance.petCollection.Buy(pets);
			
			if (SceneIsland.instance != null)
				foreach (ShopTemplateActionsPet pet in pets)
				{

					Survival.Incendent.AtomicGet action = new Survival.Incendent.AtomicGet();
					action.Position = new Survival.Incendent.Coordinate()
					{
						X = SceneIsland.instance.player.position.x,
						Z = SceneIsland.instance.player.position.z
					};
					action.Time = MyNetworkTime.Instance.GetTimeUTC();
					// Pet records carry only the name, with no amount.
					action.What = new Survival.Incendent.ActionEntityWhatDino()
						{ Name = pet.name };
					action.From = froms;
					action.With = new Survival.Incendent.ActionEntityWhereWithCurrency()
						{ Name = curr.ToString(), Subtype = curr };
				}
		}
    }

}
