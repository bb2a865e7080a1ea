/*
 * Fills the tame or resurrect cost block for one pet. It shows the item icon, the owned/needed
 * count, and either a status label or the alternate button. The choice depends on whether the pet
 * is tamed and how many of tame.item the player holds.
 */
using Survival.Interface.Game.Pet;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Survival.Interface.Game.Pet
{
	public class PanelPetTameBuy : MonoBehaviour
	{
		public GameObject btnBuy;
		public GameObject btnBuyWithoutEgg;
		public Text textStatus;
		public Text textStatus2;
		public Text textCount;
		public Image iconItem;
		public void Set(NPCTemplate npc)
		{	
            bool isTame = MyPlayer.instance.petCollection.isTame(npc.name);
			string itemName = npc.tame.item;
			ItemTemplate item = ParseObjects.instance.items.GetTemplate(itemName);
			iconItem.sprite = item != null ? item.GetIcon() : null;
			int itemCount = MyPlayer.instance.items.GetItemCountByTemplateId(itemName);
			// For example, 3 owned and 5 needed gives "3/5" and the #Get label.
			int Count = !isTame ? npc.tame.count : npc.tame.resurrect;
			textCount.text = string.Format("{0}/{1}", itemCount ,Count);

			// A cost of 0 hides the buy button and shows btnBuyWithoutEgg with the resurrection
			// status instead.
			if(Count == 0)
			{
				btnBuy.SetActive(false);
				btnBuyWithoutEgg.SetActive(true);
				textStatus2.text = Localization.GetText("In the resurrection");
			}
			else if(itemCount < Count)
			{
				btnBuy.SetActive(true);
				btnBuyWithoutEgg.SetActive(false);
				textStatus.text = Localization.GetText("#Get");// "Добыть";
			}
			else
			{
				btnBuy.SetActive(true);
				btnBuyWithoutEgg.SetActive(false);
                textStatus.text = (!isTame ? Localization.GetText("#Tame") : Localization.GetText("#RessurectDino"));

			}
		}
		public void Hide()
		{	
			iconItem.sprite = null;
		}
	}
}
