/*
 * One row of the egg info list. Each Set overload fills the icon, name and description for an item
 * or a currency and shows the row without its highlight. A click reports the row to its
 * PanelRouletteEggInfo, which then updates the detail area.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Roulette
{
	public class PanelRouletteEggInfoTemplate : MonoBehaviour {

		public Image imgIcon;
		public GameObject Select;
		public PanelRouletteEggInfo panelEggInfo;
		public Sprite mySprite;
		public string myName;
		public string myDescription;

		/// <summary>
		/// Items are looked up by name in the parsed item templates; if none matches, the icon and
		/// text fields keep whatever this pooled row held before.
		/// </summary>
		public void Set(RouletteAwardsItems item){
			var item_temp = ParseObjects.instance.items.GetTemplate(item.name);
			if(item_temp != null){
				imgIcon.sprite = item_temp.GetIcon();
				mySprite = imgIcon.sprite;
				myName = item_temp.GetNameLocalization();
				myDescription = item_temp.GetDescriptionLocalization();
			}
			mySelect(false);
			gameObject.SetActive(true);
		}
		public void Set(RouletteAwardsMoney money){
			imgIcon.sprite = MyLoad.GetIcon(money.currency);
			mySprite = imgIcon.sprite;
			myName = Balance.GetNameLocalization(money.currency);
			myDescription = Balance.GetDescriptionLocalization(money.currency);
			mySelect(false);
			gameObject.SetActive(true);
		}

		public void Set(ShopTemplateActionsMoney money){
			imgIcon.sprite = MyLoad.GetIcon(money.currency);
			mySprite = imgIcon.sprite;
			myName = Balance.GetNameLocalization(money.currency);
			myDescription = Balance.GetDescriptionLocalization(money.currency);
			mySelect(false);
			gameObject.SetActive(true);
		}

		public void Set(ShopTemplateActionsItems item){
			var item_temp = ParseObjects.instance.items.GetTemplate(item.name);
			if (item_temp != null)
			{
				imgIcon.sprite = item_temp.GetIcon();
				mySprite = imgIcon.sprite;
				myName = item_temp.GetNameLocalization();
				myDescription = item_temp.GetDescriptionLocalization();
			}
			mySelect(false);
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Clears only the icon image; mySprite and the name and description fields stay set.
		/// </summary>
		public void Hide(){
			imgIcon.sprite = null;
			gameObject.SetActive(false);
		}
		/// <summary>
		/// Does nothing without a parent panel. Otherwise SelectItem clears the previous highlight
		/// first, and then this row turns its own highlight on.
		/// </summary>
		public void BtnClick()
		{
			if (panelEggInfo != null)
			{
				panelEggInfo.SelectItem(this);
				mySelect(true);
			}
		}
		public void mySelect(bool selected){
			if(Select != null)
				Select.SetActive(selected);
		}
	}
}
