using UnityEngine;

namespace Survival.Quest
{
    /// <summary>
    /// Quest list shown in the main menu.
    /// </summary>
    public class MenuQuestContainer : MonoBehaviour
    {
        /// <summary>
        /// Redraws the quest list of the menu.
        /// </summary>
        public void UpdateQuestScroll()
        {
            throw new System.NotImplementedException();
        }
    }
}
