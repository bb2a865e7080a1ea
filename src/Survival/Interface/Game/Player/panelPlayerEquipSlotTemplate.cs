/*
 * Shows one equipment slot on the player screen. SetTemplate shows the worn item's icon with its
 * durability, or with the total owned count when showCount is set. A click tells PanelPlayer to
 * open or close this slot's item list.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Survival.Interface.Game.Player
{
	public class PanelPlayerEquipSlotTemplate : SlotTemplate
	{
		public PanelPlayer panelPlayer;
		public GameObject backImage;
		public EquipedSlot slotName;
		public bool showCount;

		private PlayerItemsTemplate myItem;
		
		public void SetTemplate(PlayerItemsTemplate val)
		{
			// Clears the slot when there is no item or the item has no itemInfo.
			if(val == null || val.itemInfo == null)
			{
				HideIcon();
				return;
			}
			myItem = val;
			
			SetSprite(myItem.itemInfo.GetIcon());
			
			if(showCount!=true)
				SetDurability(myItem.itemDurability, myItem.itemInfo.durability);
			else
				SetCount(MyPlayer.instance.items.GetItemCountByTemplateId(myItem.itemInfo.itemName));
		}
		public void BtnClick()
		{
			// Turning the toggle on opens this slot's list; turning it off returns to the stats
			// view.
			if(_thisToogle.isOn && panelPlayer != null)
				panelPlayer.SelectSlot(this);
			else
				panelPlayer.SelectSlot(null);
		}
		public override void HideIcon()
		{
			base.HideIcon();
			myItem = null;
		}
	}
}
