/*
 * Drives the player equipment screen. Equip slots show what is worn, and the arm slots fall back
 * to the two-handed item. Toggling a slot on lists the items that fit it through the FillScrollBox
 * base, and toggling all slots off shows seven player stats instead. Picking an item equips it, or
 * unequips when the empty entry is chosen, and the slot icons are refreshed. isFilling marks when
 * list toggles are being set by code, so their click handlers ignore those changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Survival.Interface.Game.Player
{
		public class PanelPlayer : FillScrollBox
		{
			public GameObject panelList;
			public GameObject panelInfo;
			
			public Text[] textInfoName;
			public Text[] textInfoCount;
			public PanelPlayerSlotTemplate emptySlot;

			public PanelPlayerEquipSlotTemplate[] EquipSlot;
			private PanelPlayerEquipSlotTemplate selectSlot;
			
			/// <summary>
			/// True only inside SetValueInItems. PanelPlayerSlotTemplate.BtnClick checks it so that
			/// setting isOn from code does not equip anything.
			/// </summary>
			public bool isFilling = false;
			private List<PlayerItemsTemplate> itemsSelect = new List<PlayerItemsTemplate>();
			/// <summary>
			/// Caches list components by index. SetValueInItems fills it in order from 0, so keys 0
			/// to Count-1 all exist for HideChild.
			/// </summary>
			private Dictionary<int, PanelPlayerSlotTemplate> childDict = new Dictionary<int, PanelPlayerSlotTemplate>();
			
			public void OnEnable()
			{
				SelectSlot(null);
				UpdateSlotValue();
			}
			public void OnDisable()
			{
				// Resetting here means the next OnEnable rebuilds the slots and opens the stats
				// view.
				selectSlot = null;
				itemsSelect = new List<PlayerItemsTemplate>();
				HideChild();
				Resources.UnloadUnusedAssets();
			}
			private void HideChild()
			{
				for (int i = 0; i < childDict.Keys.Count; i++)
				{
					childDict[i].HideIcon();
				}
			}
			
			/// <summary>
			/// Passing false keeps the slot toggles as they are. SelectItem does this so the open
			/// slot stays selected.
			/// </summary>
			private void UpdateSlotValue(bool UpdateIsOn = true)
			{
				foreach(PanelPlayerEquipSlotTemplate slot in EquipSlot)
				{
					if(UpdateIsOn)
						slot._thisToogle.isOn = false;
					PlayerItemsTemplate item = MyPlayer.instance.items.GetItemInSlot(slot.slotName);
					if (item == null)
					{
						// An empty left or right arm shows the BothArm item, so a two-handed item
						// appears in both slots.
						if (slot.slotName.Equals(EquipedSlot.RightArm) || slot.slotName.Equals(EquipedSlot.LeftArm))
						{
							item = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.BothArm);
						}
					}
					slot.SetTemplate(item);

                }
			}

			public void SelectSlot(PanelPlayerEquipSlotTemplate slot)
			{
				selectSlot = slot;
				if(selectSlot != null)
				{
					panelList.SetActive(true);
					panelInfo.SetActive(false);
					ShowItems();
				}
				else
				{
					panelList.SetActive(false);
					panelInfo.SetActive(true);
					SetInfo();
				}
			}
			
			
			private void ShowItems()
			{
				itemsSelect = MyPlayer.instance.items.GetItemsForSlot(selectSlot.slotName);
				// Arm slots also list two-handed items.
				if (selectSlot.slotName.Equals(EquipedSlot.RightArm) || selectSlot.slotName.Equals(EquipedSlot.LeftArm))
				{
					itemsSelect.AddRange(MyPlayer.instance.items.GetItemsForSlot(EquipedSlot.BothArm));
				}

				// Both counts equal the item count, so every child gets an item.
				itemCountFill = itemsSelect.Count;
				itemCountAll = itemCountFill;
				FillItems();
				SetValueInItems();
			}
			
			private void SetValueInItems()
			{
				isFilling = true;
                bool noSelectFirst = true;
				for (int i = 0; i < itemCountAll; i++) 
				{
					PanelPlayerSlotTemplate slot = GetChildObject(i);
					
					if(slot){
						if(i < itemCountFill)
						{
							slot.SetTemplate(itemsSelect[i]);
						}
						else
						{
							slot.HideIcon();
						}
                        // Tracks whether any listed item is already equipped. If none is, the
                        // empty slot's toggle is turned on to mark "nothing equipped".
                        if (noSelectFirst && itemsSelect[i].isEquipped)
                        {
                            noSelectFirst = false;
                        }
					}
				}
                if (noSelectFirst)
                {
                    emptySlot._thisToogle.isOn = noSelectFirst;
                }
				isFilling = false;
			}
			
			private void SetInfo()
			{
				// Each text is set only if its reference is assigned. Both arrays need at least
				// seven entries.
				if(textInfoName[0])
					textInfoName[0].text = Localization.GetText("#Stat_HP");
				// HP is shown as whole numbers, so 42.7 of 100 gives " 42 / 100".
				if(textInfoCount[0])
					textInfoCount[0].text =  " " +  (int)MyPlayer.instance.stats.GetStatValue(StatEnum.HP) + " / " + (int)MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_HP);
				if(textInfoName[1])
					textInfoName[1].text = Localization.GetText("#Stat_DEFENSE");
				if(textInfoCount[1])
					textInfoCount[1].text = " " + MyPlayer.instance.stats.GetStatValue(StatEnum.DEFENSE);
				if(textInfoName[2])
					textInfoName[2].text = Localization.GetText("#Stat_ATTACK");
				if(textInfoCount[2])
					textInfoCount[2].text = " " + MyPlayer.instance.stats.GetStatValue(StatEnum.ATTACK);
				if(textInfoName[3])
					textInfoName[3].text = Localization.GetText("#DaysOnTheIsland");
				if(textInfoCount[3])
					textInfoCount[3].text = " " + MyPlayer.instance.statistic.daysCount;
				if(textInfoName[4])
					textInfoName[4].text = Localization.GetText("#Kills");
				if(textInfoCount[4])
					textInfoCount[4].text = " " +  MyPlayer.instance.statistic.Kills;
				if(textInfoName[5])
					textInfoName[5].text = Localization.GetText("#Dies");
				if(textInfoCount[5])
					textInfoCount[5].text = " " + MyPlayer.instance.statistic.Deads;
				if(textInfoName[6])
					textInfoName[6].text = Localization.GetText("#CreateBuildings");
				if(textInfoCount[6])
					textInfoCount[6].text = " "+ MyPlayer.instance.statistic.Builds;
			}

			/// <summary>
			/// Needs a selected equip slot. A null item means the empty entry was chosen, and the
			/// slot is cleared and unequipped.
			/// </summary>
			public void SelectItem(PlayerItemsTemplate clickItem)
			{
				if(clickItem != null)
				{
					selectSlot.SetTemplate(clickItem);
					MyAnalytics.EquipItem(clickItem.itemInfo.itemName);
					MyPlayer.instance.EquipItem(clickItem);
				}
				else
				{
					selectSlot.HideIcon();
					MyPlayer.instance.UnEquipItem(selectSlot.slotName);
				}

				UpdateSlotValue(false);
			}
			
			private PanelPlayerSlotTemplate GetChildObject(int i)
			{
				if (!childDict.ContainsKey(i))
				{
					PanelPlayerSlotTemplate child = childObject[i].GetComponent<PanelPlayerSlotTemplate>();
					childDict.Add(i, child);
				}
					
				return childDict[i];
			}
		}
}
