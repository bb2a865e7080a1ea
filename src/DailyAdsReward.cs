/*
 * Holds JSON-mapped ad reward settings with two weighted reward pools. Each picker rolls a number
 * from 1 to the pool's total weight, then subtracts item weights in order until the roll reaches
 * zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class DailyAdsReward
{
	[JsonProperty("day")]
	public int day;

	[JsonProperty("delay")]
	public int delay;

	[JsonProperty("count")]
	public int count;

	[JsonProperty("repeat")]
	public int repeat;

	[JsonProperty("valuable")]
	public RouletteAwardsMoney[] money_valuable = new RouletteAwardsMoney[0];

	[JsonProperty("simple")]
	public RouletteAwardsMoney[] money_simple = new RouletteAwardsMoney[0];

	public RouletteAwardsMoney GetValuableReward()
	{
		int weight = GetValuableWeight();
		// Example: weights 3 and 7 give a total of 10. A roll of 4 becomes 1 after the first item
		// and -6 after the second, so the second item is returned.
		int rand =UnityEngine.Random.Range(1, weight + 1);
		if(rand > 0 && money_valuable != null)
		{
			foreach(RouletteAwardsMoney item in money_valuable)
			{
				rand -= item.weight;
				if(rand <= 0)
				{
					return item;
				}
			}
		}
		// This is reached when the weights sum to zero, since the roll is 1 and never drops to
		// zero. It requires at least one entry.
		return money_valuable[0];
	}

	private int GetValuableWeight()
	{
		int total = 0;
		if(money_valuable != null)
		{
			foreach(RouletteAwardsMoney item in money_valuable)
			{
				total += item.weight;
			}
		}
		return total;
	}

	/// <summary>
	/// Same weighted pick as GetValuableReward, but it draws from money_simple.
	/// </summary>
	public RouletteAwardsMoney GetMoreValuableReward()
	{
		int weight = GetMoreValuableWeight();
		int rand =UnityEngine.Random.Range(1, weight + 1);
		if(rand > 0 && money_simple != null)
		{
			foreach(RouletteAwardsMoney item in money_simple)
			{
				rand -= item.weight;
				if(rand <= 0)
				{
					return item;
				}
			}
		}
		return money_simple[0];
	}

	private int GetMoreValuableWeight()
	{
		int total = 0;
		if(money_simple != null)
		{
			foreach(RouletteAwardsMoney item in money_simple)
			{
				total += item.weight;
			}
		}
		return total;
	}

}
