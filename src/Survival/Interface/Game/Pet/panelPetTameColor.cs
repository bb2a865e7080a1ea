/*
 * Shows one colour option in the pet pane. Set fills it from npc.tame.colors by index, showing the
 * skin, a selected mark and the price until that colour is bought. Click passes the colour to
 * PanelPetTame.SetColor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
	public class PanelPetTameColor : MonoBehaviour
	{
		public PanelPetTame panelPetTame;
		public Image imgIcon;
		public Text textCost;
		public GameObject selectIcon;
		private bool isBuy;
		private NPCColorEnum color;

		public void Set(NPCTemplate npc, int seletColor, NPCColorEnum petColor)
		{
			gameObject.SetActive(true);
			// seletColor must be a valid index into npc.tame.colors.
			NPCTemplateTameColor tameColor = npc.tame.colors[seletColor];
			color = tameColor.color;
			isBuy = MyPlayer.instance.petCollection.isBuyColor(npc.name, color);
			imgIcon.sprite = npc.GetColorSkin(tameColor.color);
			selectIcon.SetActive(color == petColor);
			if(!isBuy)
			{
				textCost.gameObject.SetActive(true);
				textCost.text = tameColor.cost.ToString();
			}
			else
			{
				textCost.gameObject.SetActive(false);
			}
		}

		public void UpdateColor(NPCColorEnum petColor)
		{
			selectIcon.SetActive(color == petColor);
		}

		public void Click()
		{
			panelPetTame.SetColor(color);
		}

		public void Hide()
		{
			imgIcon.sprite = null;
			gameObject.SetActive(false);
		}
	}
}
