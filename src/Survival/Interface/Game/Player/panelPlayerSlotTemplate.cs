/*
 * Shows one item in the player screen's choice list. SetTemplate shows the item with its toggle on
 * when it is equipped, and a click while the toggle is on asks PanelPlayer to equip it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Player
{
	public class PanelPlayerSlotTemplate : SlotTemplate
	{
		public PanelPlayer panelPlayer;
		private PlayerItemsTemplate myItem;
		
		public void SetTemplate(PlayerItemsTemplate val)
		{
			if(val == null || val.itemInfo == null)
			{
				HideIcon();
				return;
			}
			myItem = val;
			SetToogleInteractable(true);
			_thisToogle.isOn = myItem.isEquipped;
			SetSprite(myItem.itemInfo.GetIcon());
			
			// Single-stack equippable items show durability; other items show their stack count.
			if(myItem.itemInfo.is_for_equip && myItem.itemInfo.max_stack == 1)
				SetDurability(myItem.itemDurability, myItem.itemInfo.durability);
			else 
				SetCount(myItem.itemCount);
		}
		
		public void BtnClick()
		{
			// Skipped while PanelPlayer.isFilling is set, so toggles changed during list filling
			// equip nothing.
			if(_thisToogle.isOn && panelPlayer != null && !panelPlayer.isFilling)
				panelPlayer.SelectItem(myItem);
		}
		
		public PlayerItemsTemplate GetItem()
		{
			return myItem;
		}
		
		public override void HideIcon()
		{
			base.HideIcon();
			// An entry with no item cannot be toggled.
			SetToogleInteractable(false);
			_thisToogle.isOn = false;
			myItem = null;
		}
	}
}
