using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Quest
{
    /// <summary>
    /// Quest list shown in the main menu.
    /// </summary>
    public class MenuQuestContainer : MonoBehaviour
    {
        public Text QuestsText;

        /// <summary>
        /// Redraws the quest list of the menu: the started incidents of the current slot, one a line.
        /// </summary>
        public void UpdateQuestScroll()
        {
            QuestsText.text = string.Join("\n", ParseObjects.instance.CurrentUserIncendents.Started[SaveController.CurrentSlot]
                .Select(incendent => Localization.GetText(incendent.Name)));
        }
    }
}
