/*
 * Shows the list of what an egg or a shop offer can award, with a detail area for the selected
 * entry. Each Show merges duplicate currencies and item names, fills pooled rows from GetChild in
 * a fixed order, hides leftover rows, selects the first row and moves the content back to y 0. A
 * clicked row calls SelectItem, which moves the highlight and copies the row's name, description
 * and sprite into the detail texts and image.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Survival.Interface.Game.Roulette
{
	public class PanelRouletteEggInfo : MonoBehaviour {
		
		public RectTransform panelContentRectTransform;
		public RectTransform panelTemplateRectTransform;

		public Text ItemNameText;
		public Text ItemDescriptionText;
		public Image ItemImage;
	
		/// <summary>
		/// Row pool that GetChild grows and never shrinks; rows past the current list are hidden,
		/// not destroyed.
		/// </summary>
		System.Collections.Generic.List<PanelRouletteEggInfoTemplate> childObject = new System.Collections.Generic.List<PanelRouletteEggInfoTemplate>();
		private PanelRouletteEggInfoTemplate mySelectItem ;
	
		public void Show(RouletteAwardsTemplate awards){
			gameObject.SetActive(true);
	
			// Entries with the same currency are merged into the first one seen, which becomes
			// special if any duplicate is special. For example, GOLD(special false) followed by
			// GOLD(special true) leaves one GOLD entry marked special, listed in the first group.
			// The flag is OR-ed into that stored first entry.
			System.Collections.Generic.Dictionary<Currency, RouletteAwardsMoney> currencyDictionary = new System.Collections.Generic.Dictionary<Currency, RouletteAwardsMoney>();
			int j = awards.money == null ? 0 : awards.money.Length;
			for(int i = 0; i < j; i++){
				if(!currencyDictionary.ContainsKey(awards.money[i].currency)){
					currencyDictionary.Add(awards.money[i].currency, awards.money[i]);
				}
				else{
					currencyDictionary[awards.money[i].currency].special |= awards.money[i].special;
				}
			}
	
			System.Collections.Generic.Dictionary<string, RouletteAwardsItems> itemsDictionary = new System.Collections.Generic.Dictionary<string, RouletteAwardsItems>();
			int k = awards.items == null ? 0 : awards.items.Length;
			for(int i = 0; i < k; i++){
				if(!itemsDictionary.ContainsKey(awards.items[i].name)){
					itemsDictionary.Add(awards.items[i].name, awards.items[i]);
				}
				else{
					itemsDictionary[awards.items[i].name].special |= awards.items[i].special;
				}
			}
	
			// j and k are reused to count the currency rows and item rows placed so far, so k+j is
			// always the next free row index. Rows are placed in this order: special currencies,
			// special items, then the remaining currencies and items.
			j = 0;
			k = 0;
			
			foreach(var key in currencyDictionary.Keys){
				if(currencyDictionary[key].special){
					var child = GetChild(k+j);
					child.Set(currencyDictionary[key]);
					j++;
				}
			}
			foreach(var key in itemsDictionary.Keys){
				if(itemsDictionary[key].special){
					var child = GetChild((k+j));
					child.Set(itemsDictionary[key]);
					k++;
				}
			}
			foreach(var key in currencyDictionary.Keys){
				if(!currencyDictionary[key].special){
					var child = GetChild((k+j));
					child.Set(currencyDictionary[key]);
					j++;
				}
			}
			foreach(var key in itemsDictionary.Keys){
				if(!itemsDictionary[key].special){
					var child = GetChild((k+j));
					child.Set(itemsDictionary[key]);
					k++;
				}
			}
			// Rows past the filled count are left over from a longer earlier list.
			for(int i = (j+k); i < childObject.Count; i ++){
                var child = GetChild(i);
                child.Hide();
            }

            // Clicks the first row that still exists (Unity's bool check skips destroyed rows), so
            // the detail area starts filled.
            for (int i = 0; i < childObject.Count; ++i)
            {
	            var child = GetChild(i);
	            if (child)
	            {
					child.BtnClick();
					break;              
	            }
            }
            Vector3 pos = panelContentRectTransform.position;
			panelContentRectTransform.position = new Vector3(pos.x, 0, pos.z);
		}

		/// <summary>
		/// Shop-offer variant. Duplicates are dropped and the first entry is kept; there is no
		/// special grouping, so currencies come first and items after.
		/// </summary>
		public void Show(ShopTemplateActionsMoney[] moneyReward, ShopTemplateActionsItems[] itemsReward){
				gameObject.SetActive(true);

				System.Collections.Generic.Dictionary<Currency, ShopTemplateActionsMoney> currencyDictionary = new System.Collections.Generic.Dictionary<Currency, ShopTemplateActionsMoney>();
				int j = moneyReward == null ? 0 : moneyReward.Length;
				for(int i = 0; i < j; i++){
					if(!currencyDictionary.ContainsKey(moneyReward[i].currency)){
						currencyDictionary.Add(moneyReward[i].currency, moneyReward[i]);
					}
				}

				System.Collections.Generic.Dictionary<string, ShopTemplateActionsItems> itemsDictionary = new System.Collections.Generic.Dictionary<string, ShopTemplateActionsItems>();
				int k = itemsReward == null ? 0 : itemsReward.Length;
				for(int i = 0; i < k; i++){
					if(!itemsDictionary.ContainsKey(itemsReward[i].name)){
						itemsDictionary.Add(itemsReward[i].name, itemsReward[i]);
					}
				}

				j = 0;
				k = 0;
			
				foreach(var key in currencyDictionary.Keys){
					var child = GetChild(k+j);
					child.Set(currencyDictionary[key]);
					j++;
				}
				foreach(var key in itemsDictionary.Keys){
					var child = GetChild((k+j));
					child.Set(itemsDictionary[key]);
					k++;
				}

				for(int i = (j+k); i < childObject.Count; i ++){
					var child = GetChild(i);
					child.Hide();
				}

				for (int i = 0; i < childObject.Count; ++i)
				{
					var child = GetChild(i);
					if (child)
					{
						child.BtnClick();
						break;              
					}
				}
				
				Vector3 pos = panelContentRectTransform.position;
				panelContentRectTransform.position = new Vector3(pos.x, 0, pos.z);
		}
		
		/// <summary>
		/// Hides every pooled row, deactivates the panel and asks Unity to unload assets that are
		/// no longer referenced.
		/// </summary>
		public void Hide(){
			for(int i = 0; i < childObject.Count; i++){
				var child = GetChild(i);
				child.Hide();
			}
			gameObject.SetActive(false);
			
			Resources.UnloadUnusedAssets();
		}
		/// <summary>
		/// Instantiates copies of the template row until index i exists, naming each one Item_ plus
		/// its index. The scale is reset to one after parenting because SetParent keeps the world
		/// transform by default.
		/// </summary>
		PanelRouletteEggInfoTemplate GetChild(int i){
			while(i >= childObject.Count){
				var go = Instantiate(panelTemplateRectTransform.gameObject);
				var rect = go.GetComponent<RectTransform>();
				go.SetActive(true);
				go.name = "Item_"+i;
				rect.SetParent(this.panelContentRectTransform);
				go.transform.localScale = Vector3.one;
				var child = go.GetComponent<PanelRouletteEggInfoTemplate>();
				childObject.Add(child);
			}
			return childObject[i];
		}

		/// <summary>
		/// The previous row's highlight is cleared first; a null row stops the method there and
		/// leaves the detail texts unchanged.
		/// </summary>
		public void SelectItem(PanelRouletteEggInfoTemplate myItem)
		{
			if (mySelectItem != null)
				mySelectItem.mySelect(false);

			if (myItem == null)
				return;
			mySelectItem = myItem;
			ItemNameText.text = mySelectItem.myName;
			ItemDescriptionText.text = mySelectItem.myDescription;
			ItemImage.sprite = mySelectItem.mySprite;
		}
	}
}
