using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The time left until a dead pet comes back by itself (PetTimerChecker keeps the timers).
	/// </summary>
	public class PanelPetResTimerPanel : MonoBehaviour
	{
		public Text txtTime;

		private PetTimerChecker _petTimerChecker;
		private NPCTemplate npc;

		[Inject]
		public void Init(PetTimerChecker petTimerChecker)
		{
			_petTimerChecker = petTimerChecker;
		}

		/// <summary>
		/// The checker PetInstaller binds: the scene's one, also where no container injected it.
		/// </summary>
		private PetTimerChecker Checker
		{
			get { return _petTimerChecker != null ? _petTimerChecker : PetTimerChecker.instance; }
		}

		public void Show(NPCTemplate npc)
		{
			this.npc = npc;
			gameObject.SetActive(true);
			UpdateTime();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void Update()
		{
			if (npc != null)
			{
				UpdateTime();
			}
		}

		/// <summary>
		/// Shows hours, minutes and seconds left, 00:00:00 once the time is up.
		/// </summary>
		private void UpdateTime()
		{
			TimeSpan left = Checker.LeftTime(npc);
			if (left < TimeSpan.Zero)
			{
				left = TimeSpan.Zero;
			}
			txtTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}

		/// <summary>
		/// Drops the timer of the pet shown (it came back another way).
		/// </summary>
		public void DeleteTimer()
		{
			Checker.DeleteTimer(npc.name);
		}
	}
}
