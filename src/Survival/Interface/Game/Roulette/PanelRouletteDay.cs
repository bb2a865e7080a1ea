using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Roulette
{
	/// <summary>
	/// Daily milestone strip of one egg: progress of the day's cracks towards maxCount, and the
	/// mark of a day whose cracks reached it.
	/// </summary>
	public class PanelRouletteDay : MonoBehaviour
	{
		public Text textCount;
		public Slider progress;
		public GameObject dayComplete;
		private int maxCount;

		public void Set(Currency currency, RouletteAwardsTemplate award, int maxCount)
		{
			this.maxCount = maxCount;
		}

		/// <summary>
		/// Clears the day's mark (a new day window began).
		/// </summary>
		public void ResetIsTake()
		{
			dayComplete.SetActive(false);
		}

		/// <summary>
		/// Shows the day's crack count against maxCount.
		/// </summary>
		public void UpdateData(int count)
		{
			textCount.text = Mathf.Min(count, maxCount) + "/" + maxCount;
			progress.value = maxCount > 0 ? Mathf.Min(1f, (float)count / maxCount) : 0f;
			dayComplete.SetActive(count >= maxCount);
		}
	}
}
