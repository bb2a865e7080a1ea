using System.Collections.Generic;
using Survival.Incendent;
using UnityEngine;

namespace Script.NewIncident
{
    /// <summary>
    /// Scroll list of one incident's condition rows; each ConditionBox adds itself in its Start.
    /// </summary>
    public class QuestConditionsScroll : MonoBehaviour
    {
        public QuestPanel QuestPanel;

        public List<ConditionBox> ConditionBoxesList = new List<ConditionBox>();
    }
}
