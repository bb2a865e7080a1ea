using System.Text;
using Survival.Incendent;
using UnityEngine;

namespace Script.NewIncident
{
    /// <summary>
    /// Drives the incidents: starts, times, fails and completes them, and fills the entity names of
    /// condition texts. Injected into AddTimePanel and AtomicActionChecker.
    /// </summary>
    public class IncendentChecker : MonoBehaviour
    {
        /// <summary>
        /// The quest panel whose lists are redrawn when an incident changes.
        /// </summary>
        public QuestPanel Panel;

        /// <summary>
        /// Moves the incident from the started to the failed ones of the current slot.
        /// </summary>
        public void FailIncendent(Incendent incendent)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Charges the timer's cost in its currency and gives the incident more time.
        /// </summary>
        public void AddTime(Incendent incendent)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Appends the localized names of the action's what, where-from and where-with entities.
        /// </summary>
        public void CheckSinglePlacer(Survival.Incendent.Action action, StringBuilder what, StringBuilder from, StringBuilder with)
        {
            throw new System.NotImplementedException();
        }
    }
}
