using UnityEngine;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The description page of a pet, shown in place of the pet card.
	/// </summary>
	public class PanelPetInfo : MonoBehaviour
	{
		public void Show(NPCTemplate npc)
		{
			throw new System.NotImplementedException();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
