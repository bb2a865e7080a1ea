using UnityEngine;

namespace Survival.Interface.Game.Roulette
{
	/// <summary>
	/// Daily milestone strip of one egg: progress of the day's cracks towards maxCount and the
	/// awards claimed today.
	/// </summary>
	public class PanelRouletteDay : MonoBehaviour
	{
		public void Set(Currency currency, RouletteAwardsTemplate award, int maxCount)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Clears the "claimed today" marks (a new day window began).
		/// </summary>
		public void ResetIsTake()
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Shows the day's crack count against maxCount.
		/// </summary>
		public void UpdateData(int count)
		{
			throw new System.NotImplementedException();
		}
	}
}
