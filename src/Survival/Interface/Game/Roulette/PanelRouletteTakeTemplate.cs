/*
 * One animated award entry. Set hides the row, fills in the icon and amount, then schedules Show
 * after the given delay in seconds; Show plays the prize sound and the MoveFromScreen animation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Roulette
{
	public class PanelRouletteTakeTemplate : MonoBehaviour {
		public Animator anim;
		public Image imgIcon;
		public Text textCount;
	
		/// <summary>
		/// Hide runs first and cancels any Show still pending from an earlier use of this pooled
		/// row.
		/// </summary>
		public void Set(ShopTemplateActionsItems item, float delay = 0){
			Hide();
			var item_temp = ParseObjects.instance.items.GetTemplate(item.name);
			if(item_temp != null)
				SetSprite(item_temp.GetIcon());
			SetCount(item.amount);
	
			Invoke("Show", delay);
		}
		public void Set(ShopTemplateActionsMoney money, float delay = 0){
			Hide();
			SetSprite(MyLoad.GetIcon(money.currency));
			SetCount(money.amount);
			Invoke("Show", delay);
		}
	
		public void Show(){
	
			CancelInvoke();
			MenuSound.instance.PrizePlay();
			gameObject.SetActive(true);
			anim.Play("MoveFromScreen"); 
		}
	
		public void Hide(){
			CancelInvoke();
			gameObject.SetActive(false);
		}
	
		private void SetSprite(Sprite sp){
			imgIcon.sprite = sp;
		}
	
		private void SetCount(int count){
			textCount.text = count.ToString();
		}
	}
}
