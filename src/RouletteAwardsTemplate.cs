using Newtonsoft.Json;

/// <summary>
/// One egg of the gacha (one per currency in data/roulette): crack prices, the daily use ceiling
/// and the weighted prizes one crack rolls from.
/// </summary>
public class RouletteAwardsTemplate
{
	[JsonProperty("currency")]
	public Currency currency;

	[JsonProperty("cost1")]
	public int cost1;

	[JsonProperty("cost10")]
	public int cost10;

	[JsonProperty("count_max")]
	public int countMax;

	[JsonProperty("money")]
	public RouletteAwardsMoney[] money;

	[JsonProperty("items")]
	public RouletteAwardsItems[] items;

	/// <summary>
	/// How many cracks a day the day-award strip counts up to.
	/// </summary>
	public int GetDaylyCountMax()
	{
		return countMax;
	}

	/// <summary>
	/// Rolls count prizes, each one weighted pick over money and items together.
	/// </summary>
	public RouletteAwards GetAwards(int count)
	{
		RouletteAwards awards = new RouletteAwards();
		int weight = 0;
		if (money != null)
			foreach (RouletteAwardsMoney m in money)
				weight += m.weight;
		if (items != null)
			foreach (RouletteAwardsItems i in items)
				weight += i.weight;

		for (int n = 0; n < count; n++)
		{
			// Roll 1..total weight, then subtract weights (money first, then items) until the roll
			// reaches zero; a total of zero picks nothing.
			int rand = UnityEngine.Random.Range(1, weight + 1);
			if (money != null)
			{
				foreach (RouletteAwardsMoney m in money)
				{
					rand -= m.weight;
					if (rand <= 0)
					{
						awards.AddMoney(m.currency, m.amount);
						break;
					}
				}
			}
			if (rand > 0 && items != null)
			{
				foreach (RouletteAwardsItems i in items)
				{
					rand -= i.weight;
					if (rand <= 0)
					{
						awards.AddItem(i.name, i.amount);
						break;
					}
				}
			}
		}
		return awards;
	}
}
