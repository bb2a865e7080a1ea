/*
 * Same shape as Destruction: what and wherewith arrays, plus an UpdateVersion that copies the base
 * fields and then shares the source's array references rather than cloning them.
 */
namespace Survival.Incendent
{
    using System;

	using Newtonsoft.Json;

	[Serializable]
    public sealed class Implement : Action
    {
        #region Json Parameters

        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;

        [JsonProperty("wherewith")]
        public ActionEntityWhereWith[] Withs;

        #endregion Json Parameters

        public void UpdateVersion(Implement implement)
        {
            base.UpdateVersion(implement);
            Whats = implement.Whats;
            Withs = implement.Withs;
        }
    }
}
