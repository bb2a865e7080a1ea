/*
 * Shows the awards of one crack as a list of pooled entries, currencies first and items after,
 * each appearing one second after the one before. Closing the panel hands control back to
 * PanelRouletteEgg.Take, which grants the awards.
 */
using UnityEngine;

namespace Survival.Interface.Game.Roulette
{
	public class PanelRouletteTake : MonoBehaviour {
		
		public RectTransform panelContentRectTransform;
		public RectTransform panelTemplateRectTransform;
	
		System.Collections.Generic.List<PanelRouletteTakeTemplate> childObject = new System.Collections.Generic.List<PanelRouletteTakeTemplate>();
	
		private PanelRouletteEgg egg;
	
		/// <summary>
		/// Each row's index is also its reveal delay in seconds, and the fanfare end is scheduled
		/// after total seconds. With 2 currencies and 3 items, the rows appear from 0 to 4 s and
		/// the fanfare ends at 5 s. Any pending AnimationEnd is cancelled first so that reopening
		/// the panel does not fire it early.
		/// </summary>
		public void Show(PanelRouletteEgg egg, RouletteAwards awards){
			this.egg = egg;
	
			int moneyCount = awards.moneys.Count;
			int itemCount = awards.items.Count;
			int total = moneyCount+itemCount;
	
			for(int i = 0;i < moneyCount; i++){
				var child = GetChild(i);
				child.Set(awards.moneys[i], i);
			}
	
			for(int i = 0;i < itemCount; i++)
			{
				var child = GetChild(i+moneyCount);
				child.Set(awards.items[i], (i+moneyCount));
			}
			for(int i = total; i < childObject.Count; i ++){
				var child = GetChild(i);
				child.Hide();
			}
	
			gameObject.SetActive(true);
			CancelInvoke("AnimationEnd");
			Invoke("AnimationEnd", total);
		}
	
		/// <summary>
		/// Besides hiding rows, this calls Take on the stored egg, so the awards are granted when
		/// this panel closes.
		/// </summary>
		public void Hide(){
			for(int i = 0; i < childObject.Count; i++){
				var child = GetChild(i);
				child.Hide();
			}
	
			if(egg != null)
				egg.Take();
			CancelInvoke("AnimationEnd");
			gameObject.SetActive(false);
		}
	
		private void AnimationEnd(){
			MenuSound.instance.FanfaraEndPlay();
		}
	
		/// <summary>
		/// Grows the pool the same way as PanelRouletteEggInfo.GetChild until index i exists.
		/// </summary>
		private PanelRouletteTakeTemplate GetChild(int i){
			while(i >= childObject.Count)
			{
				var go = Instantiate(panelTemplateRectTransform.gameObject);
				var rect = go.GetComponent<RectTransform>();
				go.SetActive(true);
				go.name = "Item_"+i;
				rect.SetParent(this.panelContentRectTransform);
				go.transform.localScale = Vector3.one;
				var child = go.GetComponent<PanelRouletteTakeTemplate>();
				childObject.Add(child);
			}
			return childObject[i];
		}
	}
}
