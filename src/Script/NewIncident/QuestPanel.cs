using System.Linq;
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
        public QuestConditionsScroll Scroll;

        /// <summary>
        /// Pays the action's skip cost and marks it met; with too little money nothing changes.
        /// </summary>
        public void SkipAction(ref Survival.Incendent.Action action)
        {
            if (!IncendentChecker.Charge(action.CurrencySkip.Value, (int)action.Cost)) return;
            action.CurrentAmount = action.Amount;
            action.Check = true;
            ParseObjects.instance.CurrentUserIncendents = ParseObjects.instance.CurrentUserIncendents;
            UpdateQuestScroll();
        }

        /// <summary>
        /// Redraws the quest list: one condition row per action that the started incidents of the
        /// current slot need for completion.
        /// </summary>
        public void UpdateQuestScroll()
        {
            Scroll.Show(ParseObjects.instance.CurrentUserIncendents.Started[SaveController.CurrentSlot]
                .SelectMany(incendent => incendent.Completes).SelectMany(condition => condition.Actions).ToList());
        }
    }
}
