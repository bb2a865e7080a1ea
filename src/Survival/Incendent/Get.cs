/*
 * An action with two flags and with what, wherefrom and wherewith arrays read from JSON.
 * UpdateVersion lets the base type copy its own fields first, then overwrites every field declared
 * here. The arrays are shared with the source object by reference, not cloned.
 */
namespace Survival.Incendent
{
    using System;

	using Newtonsoft.Json;

	[Serializable]
    public sealed class Get : Action
    {
        #region Json Parameters

        [JsonProperty("accumulate")]
        public bool Accumulate;

        [JsonProperty("takeaway")]
        public bool TakeAway;

        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;

        [JsonProperty("wherefrom")]
        public ActionEntityWhereFrom[] Froms;

        [JsonProperty("wherewith")]
        public ActionEntityWhereWith[] Withs;

        #endregion Json Parameters

        public void UpdateVersion(Get get)
        {
            base.UpdateVersion(get);
            Accumulate = get.Accumulate;
            TakeAway = get.TakeAway;
            Whats = get.Whats;
            Froms = get.Froms;
            Withs = get.Withs;
        }
    }
}
