using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The description page of a pet, shown in place of the pet card.
	/// </summary>
	public class PanelPetInfo : MonoBehaviour
	{
		public Text txtName;
		public Text txtDescription;
		public Image icon;

		/// <summary>
		/// The pet's name, picture and description (the text "#" + name + "Info").
		/// </summary>
		public void Show(NPCTemplate npc)
		{
			gameObject.SetActive(true);
			txtName.text = npc.GetNameLocalization();
			txtDescription.text = Localization.GetText("#" + npc.name + "Info");
			icon.sprite = npc.GetIcon();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
