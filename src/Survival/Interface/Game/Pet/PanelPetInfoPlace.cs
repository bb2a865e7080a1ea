using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// Tells where the item that tames a pet is found (a pet got from eggs).
	/// </summary>
	public class PanelPetInfoPlace : MonoBehaviour
	{
		public Text txtName;
		public Image iconItem;

		public void Show(NPCTemplate npc)
		{
			gameObject.SetActive(true);
			txtName.text = npc.GetNameLocalization();
			iconItem.sprite = ParseObjects.instance.items.GetTemplate(npc.tame.item).GetIcon();
		}
	}
}
