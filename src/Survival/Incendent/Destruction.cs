/*
 * An action with what and wherewith arrays. UpdateVersion refreshes the base fields, then takes
 * the other instance's arrays by reference, so both instances share them afterwards.
 */
namespace Survival.Incendent
{
    using System;

	using Newtonsoft.Json;

	[Serializable]
    public sealed class Destruction : Action
    {
        #region Json Parameters

        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;

        [JsonProperty("wherewith")]
        public ActionEntityWhereWith[] Withs;

        #endregion Json Parameters

        public void UpdateVersion(Destruction dest)
        {
            base.UpdateVersion(dest);
            Whats = dest.Whats;
            Withs = dest.Withs;
        }
    }
}
