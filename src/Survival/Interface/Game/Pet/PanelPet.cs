using UnityEngine;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The pet window: the list of pets (PanelPetTemplate entries) and the card of the selected
	/// one (PanelPetTame).
	/// </summary>
	public class PanelPet : MonoBehaviour
	{
		public PanelPetTame panelPetTame;

		/// <summary>
		/// Selects the list entry and shows its pet on the card.
		/// </summary>
		public void SelectSlot(int id)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Refreshes the list entries and the card after the pets changed.
		/// </summary>
		public void UpdateChild()
		{
			throw new System.NotImplementedException();
		}
	}
}
