using Survival.Quest;
using UnityEngine;

namespace Script.NewIncident
{
    /// <summary>
    /// The quest screen: lists the started incidents and their conditions, and skips a condition for
    /// currency.
    /// </summary>
    public class QuestPanel : MonoBehaviour
    {
        public IncendentChecker IncendentChecker;
        public MenuQuestContainer MenuQuestContainer;

        /// <summary>
        /// Pays the action's skip cost and marks it met; may put another action in its place.
        /// </summary>
        public void SkipAction(ref Survival.Incendent.Action action)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Redraws the quest list.
        /// </summary>
        public void UpdateQuestScroll()
        {
            throw new System.NotImplementedException();
        }
    }
}
