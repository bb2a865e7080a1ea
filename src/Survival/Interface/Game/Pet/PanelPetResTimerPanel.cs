using UnityEngine;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The time left until a dead pet comes back by itself (PetTimerChecker keeps the timers).
	/// </summary>
	public class PanelPetResTimerPanel : MonoBehaviour
	{
		public void Show(NPCTemplate npc)
		{
			throw new System.NotImplementedException();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Drops the timer of the pet shown (it came back another way).
		/// </summary>
		public void DeleteTimer()
		{
			throw new System.NotImplementedException();
		}
	}
}
