/*
 * Holds a JSON-mapped currency and amount, and looks up the icon from the currency.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class DailyRewardTemplate
{
	[JsonProperty("currency")]
	public Currency currency;

	[JsonProperty("amount")]
	public int amount;

	public Sprite GetIcon()
	{
		return MyLoad.GetIcon(currency);
	}

}
