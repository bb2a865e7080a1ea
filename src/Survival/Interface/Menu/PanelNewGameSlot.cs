/*
 * Slot used on the new-game screen. It labels itself with the localized slot number shown as id +
 * 1, keeps its button clickable even when empty, and passes clicks to PanelNewGame with data ==
 * null as the isNew flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
    public class PanelNewGameSlot : PanelMenuSlot
    {
        public PanelNewGame panelNewGame;
        public Text SlotNumber;

        private void Start()
        {
            SlotNumber.text = Localization.GetText("#SlotNumber") + " " + (id + 1);
        }

        public override void HideSlot()
        {
            base.HideSlot();
            SetBtn(true);
        }

        public override void ClickSlot()
        {
            if (panelNewGame != null)
            {
                panelNewGame.NewGame(id, data == null);
            }
        }
    }
}
