using System;
using Newtonsoft.Json;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// When an offer runs: its window (StartTime, EndTime), the delay after the first launch
	/// (AfterStart), its length (Duration) and when it actually started for this player.
	/// </summary>
	public class OfferTimeParams
	{
		[JsonProperty("actual_start_time")]
		public DateTime ActualStartTime;

		[JsonProperty("start_time")]
		public DateTime StartTime;

		[JsonProperty("end_time")]
		public DateTime EndTime;

		[JsonProperty("after_start")]
		public float AfterStart;

		[JsonProperty("duration")]
		public float Duration;
	}
}
