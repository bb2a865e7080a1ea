/*
 * Drives the detail pane for one pet in the pet screen. Set stores the NPCTemplate, fills in its
 * name, HP and attack, picks a display colour and shows its 3D model, then UpdateBtn chooses
 * between three states: owned and alive, owned and dead, or not yet tamed. Models are instantiated
 * from Resources once and cached until the panel is disabled. The tame, resurrect, colour and
 * call/dismiss handlers change MyPlayer's pet collection and then refresh panelPet. They all read
 * the npc field, so Set must run before any of them.
 */
using Survival.NetworkTime.Scripts;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using I2.Loc;
using Random = System.Random;
using System;

namespace Survival.Interface.Game.Pet
{
	public class PanelPetTame : MonoBehaviour
	{
		public Text txtName;
        public Transform NpcParent;
        private GameObject CurrentNpc;
        public Camera PetUiCamera;
        public Text txtHP;
		public Text txtDamage;
		public GameObject panelPetWindow;
		public PanelPet panelPet;
		public PanelPetTameBuy panelPetTameBuy;
		public PanelPetInfo panelPetInfo;
		public PanelPetInfoPlace panelPetInfoPlace;
		public GameObject panelBuy;
		public GameObject btnSelectPet;
		public GameObject btnUnSelectPet;
		public RectTransform panelContentRectTransform;
		public RectTransform panelTemplateRectTransform;
		/// <summary>
		/// Holds the model instances that GetNpcPrefab creates, not prefab assets. OnDisable
		/// destroys them and empties the list.
		/// </summary>
		public List<GameObject> NpcPrefabs = new List<GameObject>();
		/// <summary>
		/// Pool of colour-option items cloned from panelTemplateRectTransform by GetChild. The pool
		/// only grows.
		/// </summary>
		private List<PanelPetTameColor> childObject = new List<PanelPetTameColor>();
		public PanelPetResTimerPanel ResPanel;
		public PetPanelUITouch PetPanelTouch;
		
		public Button CallButton;
		public Button RecallButton;
		public Button TameButton;
		public Button InfoButton;

		/// <summary>
		/// Pet currently shown. Set assigns it and every button handler reads it.
		/// </summary>
		NPCTemplate npc;
		/// <summary>
		/// Colour currently shown. UpdateSelectPet, BtnBuyColor and BtnSelectPet read it.
		/// </summary>
		NPCColorEnum color;

		[Header("Для туториала")]
		public Transform _tameArrowPosition;
		public Transform _callArrowPosition;
		private void OnDisable() {
            PetUiCamera.enabled = false;
			// Because the cached models are destroyed here, the next Set loads them again from
			// Resources.
			foreach (var item in NpcPrefabs)
            {
				Destroy(item);
            }
			NpcPrefabs.Clear();
			panelPetTameBuy.Hide();
			HideColorImage();
		}

        private void OnEnable() {
            PetUiCamera.enabled = true;
        }

		public void Set(NPCTemplate npc) {
			panelPetWindow.SetActive(true);
			panelPetInfo.Hide();

			this.npc = npc;
			// The player's current pet opens in its current colour. Any other pet starts at
			// NORMAL.
			if(MyPlayer.instance.pet.id == npc.npc_id)
			{
				SetColor(MyPlayer.instance.pet.color);
			}
			else
			{
				SetColor(NPCColorEnum.NORMAL);
			}
			
			txtName.text = npc.GetNameLocalization();
			
        
			// An owned pet shows current/max HP, so 35 of 120 gives "35/120". A pet not yet tamed
			// shows only the max, "120".
			if(MyPlayer.instance.petCollection.isTame(npc.name))
			{
				int hp = (int)MyPlayer.instance.petCollection.GetHP(npc.name);
				txtHP.text = (string.Format("{0}/{1}", hp,npc.stats.max_hp));
            }
			else
			{
				txtHP.text = (string.Format("{0}", npc.stats.max_hp));
			}
			
			txtDamage.text = npc.stats.attack.ToString();
			
			UpdateBtn();

		}
		
		private void UpdateBtn()
		{
			// There are three states. A tamed pet with HP above 0 hides the buy area. A tamed pet
			// with HP 0 or less shows the buy area with the resurrection timer and the ad button.
			// An untamed pet shows the buy area without them. In the last two states
			// panelPetTameBuy shows the cost.
			if(MyPlayer.instance.petCollection.isTame(npc.name) && MyPlayer.instance.petCollection.GetHP(npc.name)>0)
			{
				panelPetTameBuy.Hide();
				panelBuy.SetActive(false);
				ResPanel.Hide();
                WatchAdsToalive.SetActive(false);
				UpdateSelectPet();
            }
			else
			{
				panelBuy.SetActive(true);
				
				if(MyPlayer.instance.petCollection.isTame(npc.name)&& MyPlayer.instance.petCollection.GetHP(npc.name)<=0)
				{
					ResPanel.Show(npc);
					WatchAdsToalive.SetActive(true);
				}
				else
				{
					ResPanel.Hide();
					WatchAdsToalive.SetActive(false);
				}
				
				panelPetTameBuy.Set(npc);
				HideColorImage();
				UpdateSelectPet();
			
			}
		}
		private void UpdateSelectPet()
		{
			// Neither select nor dismiss is offered while the buy area is visible, and scenes
			// without usePet never offer them.
			if(panelBuy.activeSelf)
			{
				btnSelectPet.SetActive(false);
				btnUnSelectPet.SetActive(false);
			}
			else
			{
				
				if(!SceneIsland.instance.CurrentScene.usePet)
				{
					btnSelectPet.SetActive(false);
					btnUnSelectPet.SetActive(false);
				}
				else if((MyPlayer.instance.pet.id != npc.npc_id) || ((MyPlayer.instance.pet.id == npc.npc_id) && (MyPlayer.instance.pet.color != color)))
				{
					btnSelectPet.SetActive(true);
                    btnUnSelectPet.SetActive(false);
				}
				else 
				{
					btnSelectPet.SetActive(false);
					btnUnSelectPet.SetActive(true);
				}
			}
        }
		private void UpdateColor()
		{
		}
		private void UpdateColorBtn()
		{
		}
		private void HideColorImage()
		{
			// Only items already in the pool are hidden. GetChild creates none here because i
			// stays below Count.
			for(int i = 0, iMax = childObject.Count; i < iMax; i++)
			{
				GetChild(i).Hide();
			}
		}

        public void SetColor(NPCColorEnum color)
        {
            this.color = color;
            // The model is swapped only when none is shown or the shown one has a different name.
            if (CurrentNpc == null || npc.name != CurrentNpc.name)
            {
                // On low quality the cached object's name carries the "-Low" suffix, so the name
                // check above fails each time. The lookup then runs again and returns the cached
                // instance.
                var npc = GetNpcPrefab(this.npc.name);
                if (CurrentNpc)
                {
                    // The old model is hidden, not destroyed, so switching back finds it again in
                    // NpcPrefabs.
                    CurrentNpc.SetActive(false);
                }

                if (npc)
                {
                    npc.SetActive(true);
                }

                CurrentNpc = npc;
                
                UpdateColorBtn();

            }
			
        }
        private GameObject GetNpcPrefab(string npc_name)
        {
            var name = npc_name;
			// Low quality looks for a "-Low" variant first, so "Raptor" is searched as
			// "Raptor-Low".
			if(QualityManager.isLow)
			{
				npc_name += "-Low";
			}
            // This is a substring match, so the first cached object whose name contains the search
            // text is reused. Its rotation is reset to 135° around Y.
            var npc = NpcPrefabs.Find(x => x.name.Contains(npc_name));
            if (npc != null)
            {
                PetPanelTouch.CurrentPet = npc.transform;
                npc.transform.rotation = Quaternion.Euler(0, 135, 0);
                return npc;
            }
            // When nothing is cached, the prefab is loaded from prefab/NPC_UI, and a low-quality
            // miss falls back to the plain name. The instance is named with the searched text so
            // later lookups hit the cache. The method returns null when no prefab exists.
            GameObject prefab = Resources.Load("prefab/NPC_UI/" + npc_name) as GameObject;
			if(QualityManager.isLow && prefab==null)
			{
				prefab = Resources.Load("prefab/NPC_UI/" + name) as GameObject;
			}
			if (prefab != null)
            {
                npc = Instantiate(prefab);
                npc.transform.SetParent(NpcParent);
                npc.name = npc_name;
                PetPanelTouch.CurrentPet = npc.transform;
                npc.transform.rotation = Quaternion.Euler(0, 135, 0);
                NpcPrefabs.Add(npc);
            }
            return npc;
        }
		
		public void ShowInfo()
		{
			panelPetWindow.SetActive(false);
			panelPetInfo.Show(npc);
		}
		public void BtnBuyClick()
		{
			bool isTame = MyPlayer.instance.petCollection.isTame(npc.name);
			// Taming costs tame.count of tame.item, and resurrecting costs tame.resurrect of the
			// same item.
			int Count = !isTame ? npc.tame.count : npc.tame.resurrect;
			int itemCount = MyPlayer.instance.items.GetItemCountByTemplateId(npc.tame.item);
            Debug.Log("@@@@@@@@@@@@@@@@this.npc.tame==============="+ npc.tame + "this.npc.tame.item======="+ npc.tame.item + "!!!!!!!!!!this.npc.tame.count!!!!" + npc.tame.count);
            // With too few items, the source given by the pet's take type is opened and nothing is
            // spent. Unknown types open roulette 1, the same as crystal_gacha.
            if (itemCount < Count)
			{
				switch (npc.take)
				{
					case NPCTakeEnum.gold_gacha:				
						SceneRoulette.instance.panelRoulette.Show(0);
					break;
					case NPCTakeEnum.crystal_gacha:
						SceneRoulette.instance.panelRoulette.Show(1);
					break; 
					case NPCTakeEnum.offers:
						SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
						SceneOption.instance.panelShop.OpenSpecialOffer(SpectialOfferType.Special);
						MyAnalytics.ShopPageView(SceneOption.instance.panelShop.selectType, "OTHER_TAB", SceneOption.instance.panelShop.shopGold.PageScroller._itemType.ToString());
					break;
					case NPCTakeEnum.egg_laying:
						panelPetInfoPlace.Show(npc);
					break;
					default:
						SceneRoulette.instance.panelRoulette.Show(1);
					break;
				}
				return;
			}
			
			// With enough items, they are spent. The pet is then bought in NORMAL colour, or, if
			// it is already owned, resurrected and its timer dropped.
			MyPlayer.instance.DeleteItem(npc.tame.item , Count);
		    if( !MyPlayer.instance.petCollection.isTame(npc.name) )
			{
				MyPlayer.instance.petCollection.BuyPet(npc, NPCColorEnum.NORMAL);
			}
			else
			{
				MyPlayer.instance.petCollection.Resurrect(npc);
				ResPanel.Hide();
				WatchAdsToalive.SetActive(false);
				ResPanel.DeleteTimer();
                
				panelPet.UpdateChild();
			}
			panelPet.UpdateChild();

			// During the Tame tutorial step the new pet is called at once and the tutorial moves
			// on to Close.
			if (TutorialController.instance.IsActive && TutorialController.instance.TutorialStep == TutorialController.TutorialSteps.Tame)
			{
				BtnSelectPet();
				MyAnalytics.Tutorial(6);
				TutorialController.instance.SetStep(TutorialController.TutorialSteps.Close);
			}
		}
		public GameObject selectButton;
		public GameObject WyWatchAdsToUnlock;
        public GameObject WatchAdsToalive;
        public void WatchAdsToAlivepet()
        {
			// The resurrection itself happens in WatchAdsToAlivepetReward, which is passed as the
			// callback.
			CytarenSdk.PlayVideo(WatchAdsToAlivepetReward);
		}
        public void WatchAdsToAlivepetReward()
		{
			// Does the same as the resurrect branch of BtnBuyClick but spends no items.
			MyPlayer.instance.petCollection.Resurrect(npc);
			ResPanel.Hide();
			WatchAdsToalive.SetActive(false);
			ResPanel.DeleteTimer();
			panelPet.UpdateChild();
		}
		public void BtnBuyColor()
		{
			int cost = npc.GetColorCost(color);
			
			// When gold is short, for example a cost of 50 with 30 gold, the shop switches to the
			// gold tab and nothing is bought.
			if(cost > Balance.golds)
			{
				SceneOption.instance.panelShop.SetSelectType( ShopItemType.GOLD );
				return;
			}
			
			Balance.golds -= cost;
			MyPlayer.instance.petCollection.BuyColor(npc.name, color);
			UpdateColor();
			UpdateColorBtn();
		}
		public void BtnSelectPet()
		{
			// The pet is unsaddled first, then called in the chosen colour.
			SceneController.instance.panelInteractionTame.BtnUnSaddleClick();
			MyPlayer.instance.petCollection.CallPet(npc.name, color);
			panelPet.UpdateChild();
		}
		public void BtnDeselectPet()
		{
			SceneController.instance.panelInteractionTame.BtnUnSaddleClick();
			MyPlayer.instance.pet.PetRemove();
			panelPet.UpdateChild();
		}
		
		private PanelPetTameColor GetChild(int i)
		{
			// The pool grows lazily. With 2 items and i = 4, it clones Item_2, Item_3 and Item_4
			// under panelContentRectTransform, then returns index 4.
			while(i >= childObject.Count)
			{
				GameObject go = Instantiate(panelTemplateRectTransform.gameObject);
				RectTransform rect = go.GetComponent<RectTransform>();
				go.SetActive(true);
				go.name = "Item_" + i;
				rect.SetParent(panelContentRectTransform);
				go.transform.localScale = Vector3.one;
				childObject.Add(go.GetComponent<PanelPetTameColor>());
			}
			return childObject[i];
		}
		public Transform GetButtonTameTransform()
		{
			return TameButton.transform;
		
		}
		public Transform GetButtonCallTransform()
		{
			return CallButton.transform;
		}
		public void WatchAdsTounlockPet()
		{
			CytarenSdk.PlayVideo(WatchADsToUnlockPetreward);
		}
		public void WatchADsToUnlockPetreward()
		{
			selectButton.SetActive(true);
			WyWatchAdsToUnlock.SetActive(false);
			// Stores the flag that PanelPetTemplate.Click reads for slot 2. PlayerPrefs keeps it
			// between sessions.
			PlayerPrefs.SetInt("IsWatchPetADs", 1);
		}
	}
}
