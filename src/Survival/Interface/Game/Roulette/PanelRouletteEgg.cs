/*
 * Runs one currency's egg roulette: it charges the gold or sapphire cost for a one-egg or ten-egg
 * crack, rolls the awards, and moves the panel through the crack animation, the reward popup and
 * the final claim. A daily use counter and its next reset time are kept in PlayerPrefs under keys
 * that end with the currency, and both are reset once the stored time has passed. A crack button
 * checks the balance, deducts the cost, stores the rolled awards in crashAwards and disables the
 * roulette buttons. WaitAndShow then opens the reward popup and re-enables the buttons, and Take,
 * called from PanelRouletteTake.Hide, grants crashAwards to the player. Init must run before any
 * button is used, and OnEnable makes sure it does.
 */
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Roulette
{
	public class PanelRouletteEgg : MonoBehaviour {
		/// <summary>
		/// Length of one roulette day in seconds; UpdateRouletteTime adds it to the current time to
		/// set the next reset.
		/// </summary>
		private const int ROULETTE_DAY = 86400;//сек - один день
		//текст на кнопках прокрута
		private const int COUNT_1 = 1;
		private const int COUNT_10 = 10;
		private const float ANIM_TIME = 3;//время анимации треска яйца

		public Currency currency;
		public PanelRoulette panelRoulette;
		public PanelRouletteDay dayAward;
		public PanelRouletteTake panelTake;
		public PanelRouletteEggInfo eggInfo;
		public Text textGoldCost1;
		public Text textGoldCost10;
		private Animator anim;
		private bool isInit = false;

		/// <summary>
		/// Read once in Init from the award template and used here only as an argument to
		/// dayAward.Set.
		/// </summary>
		private int maxCount;//максимально можно использовать GemsGacha раз в день
		/// <summary>
		/// Keyed per currency, as is rouletteTime below, so gold and crystal counts are stored and
		/// reset separately.
		/// </summary>
		private int count {// количество использования в этот день
			get {
				return PlayerPrefs.GetInt("RouletteCount"+currency.ToString(), 0);
			}
			set {
				PlayerPrefs.SetInt("RouletteCount"+currency.ToString(), value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// A seconds timestamp on the same scale as MyUtils.getTimeSec, marking when the daily
		/// count next resets. It defaults to 0, so the first UpdateRouletteTime for a currency
		/// always starts a new day.
		/// </summary>
		private long rouletteTime {
			get {
				return PlayerPrefsX.GetLong("NextRouletteTime"+currency.ToString(), 0);
			}
			set {
				PlayerPrefsX.SetLong("NextRouletteTime"+currency.ToString(), value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Editor context-menu action. Setting the stored time to 0 makes the next
		/// UpdateRouletteTime treat the day as over, so count goes back to 0 and dayAward's taken
		/// flag is cleared.
		/// </summary>
		[ContextMenu("Reset Roulette Time")]
		public void ResetRouletteTime(){
			rouletteTime = 0;
			UpdateRouletteTime();		
		}

		/// <summary>
		/// One-time setup guarded by isInit, because OnEnable calls it on every enable. It loads
		/// this currency's award template, its daily maximum and the two cost labels.
		/// </summary>
		private void Init(){
			if(isInit) return;
			isInit = true;

			anim = GetComponent<Animator>();
			award = ParseObjects.instance.roulette.GetAwardType(currency);
			maxCount = award.GetDaylyCountMax();
			textGoldCost1.text = award.cost1.ToString();
			textGoldCost10.text = award.cost10.ToString();
			if(dayAward != null)
				dayAward.Set(currency, award, maxCount);
		}

		/// <summary>
		/// Starts a new day once the current time reaches the stored deadline: count goes back to 0
		/// and the deadline moves one full day ahead of now, not of the old deadline. For example,
		/// with a deadline of 1000 and a current time of 5000, the new deadline is 5000 + 86400 =
		/// 91400, so days missed while the panel was closed are not carried over.
		/// </summary>
		private void UpdateRouletteTime(){
			long timeNow = MSystem.Utility.MyUtils.getTimeSec();
			if(timeNow >= rouletteTime) {
				count = 0;
				rouletteTime = timeNow + ROULETTE_DAY;
				dayAward.ResetIsTake();
				dayAward.UpdateData(count);
			}
		}

		/// <summary>
		/// The balance listener is added here and removed in OnDisable, so day-award refreshes
		/// happen only while the panel is enabled. The day rollover is checked only when dayAward
		/// is set; if the day rolls over, UpdateRouletteTime refreshes the display a second time
		/// with the reset count.
		/// </summary>
		private void OnEnable(){
			Init();
			Events.instance.AddListener<EventUpdateBalance>(UpdateBalanceListener);
			if(dayAward != null) {
				dayAward.UpdateData(count);
				UpdateRouletteTime();
			}
		}

		private void OnDisable() {
			Events.instance.RemoveListener<EventUpdateBalance>(UpdateBalanceListener);
		}
		/// <summary>
		/// Sends the current count to the day award again whenever a balance update event arrives.
		/// </summary>
		private void UpdateBalanceListener(EventUpdateBalance arg){
			if(dayAward != null)
				dayAward.UpdateData(count);
		}

		/// <summary>
		/// Cracks one egg. If the balance is too low, it only opens the shop for this currency and
		/// spends nothing. Otherwise count goes up by one and cost1 is deducted before the awards
		/// are rolled. EssencesBonusManager then turns the rolled items and money into the
		/// ShopTemplate that the reward popup shows later.
		/// </summary>
		public void BtnCrash1Egg(){
			if(Balance.Get(currency) < award.cost1) {
				panelRoulette.BtnOpenShop(currency);
				return;
			}
			var spendEss = new AtomicSpend{Position = new Coordinate{ X=SceneIsland.instance.player.position.x, Z=SceneIsland.instance.player.position.z}, Time = MyNetworkTime.Instance.GetTimeUTC()};
			var implement = new AtomicImplement{Time = MyNetworkTime.Instance.GetTimeUTC(), Position = new Coordinate{ X=SceneIsland.instance.player.position.x, Z=SceneIsland.instance.player.position.z}};
			if(currency == Currency.SAPPHIRE)
			{
				spendEss.From = new ActionEntityWhereFromCrystalGacha();
				spendEss.What = new ActionEntityWhatCrystalGacha{
					Amount = 1};

				implement.What = new ActionEntityWhatCrystalGacha{
					Amount = 1};
			}
			else if( currency == Currency.GOLD)
			{
				spendEss.From = new ActionEntityWhereFromGoldGacha();
				spendEss.What = new ActionEntityWhatGoldGacha{
					Amount = 1};
	   
				implement.What = new ActionEntityWhatGoldGacha{
					Amount = 1};
			}

			count ++;
			Balance.Add(currency, -award.cost1);
			crashAwards = award.GetAwards(COUNT_1);
			// Any currency other than sapphire falls back to the gold_gacha source.
			EssenceSourceEnum essenceSource=EssenceSourceEnum.gold_gacha;
			if(currency == Currency.SAPPHIRE)
				essenceSource = EssenceSourceEnum.crystal_gacha;
			if(currency == Currency.GOLD)
				essenceSource = EssenceSourceEnum.gold_gacha;
			ShopTemplate shop = EssencesBonusManager.Instance.CheckForBonus(crashAwards.items.ToArray(), crashAwards.moneys.ToArray(), null, essenceSource);

			// The coroutine starts before the buttons are disabled, but its first step waits 0.1
			// s, so its SetBtnActive(true) still runs after this SetBtnActive(false).
			anim.Play("Crash");
			StartCoroutine(WaitAndShow(shop));
			panelRoulette.SetBtnActive(false);
			MenuSound.instance.BackgroundPlay();

			//Analytics
			MyAnalytics.SpinRoulette(currency, award.cost1, COUNT_1);
			MyAnalytics.RouletteAwards(currency, crashAwards);
			MyAnalytics.AddCurrency(crashAwards.moneys, "Roulette_1");
			MyAnalytics.SpendCurrency(currency, award.cost1, "Roulette_1", string.Empty);
		}
		/// <summary>
		/// Same flow as BtnCrash1Egg, but it uses cost10, rolls COUNT_10 awards in one batch and
		/// uses the analytics label Roulette_10.
		/// </summary>
		public void BtnCrash10Egg(){
			if(Balance.Get(currency) < award.cost10) {
				panelRoulette.BtnOpenShop(currency);
				return;
			}
			var spendess = new AtomicSpend{Position = new Coordinate{X=SceneIsland.instance.player.position.x,Z=SceneIsland.instance.player.position.z}, Time = MyNetworkTime.Instance.GetTimeUTC()};
			var implement = new AtomicImplement{ Time = MyNetworkTime.Instance.GetTimeUTC(),Position = new Coordinate{ X=SceneIsland.instance.player.position.x, Z=SceneIsland.instance.player.position.z}};
			if(currency == Currency.SAPPHIRE)
			{
				spendess.From = new ActionEntityWhereFromCrystalGacha();
				spendess.What = new ActionEntityWhatCrystalGacha{
					Amount = 10};
	 
				implement.What = new ActionEntityWhatCrystalGacha{
					Amount = 10};
			}
			else if (currency == Currency.GOLD)
			{
				spendess.From = new ActionEntityWhereFromGoldGacha();
				spendess.What = new ActionEntityWhatGoldGacha{
					Amount = 10};

				implement.What = new ActionEntityWhatGoldGacha{
					Amount = 10};
			}

			// Adds COUNT_10, not 1, matching the number of eggs cracked.
			count += COUNT_10;
			Balance.Add(currency, -award.cost10);
			crashAwards = award.GetAwards(COUNT_10);

			EssenceSourceEnum essenceSource=EssenceSourceEnum.gold_gacha;
			if(currency == Currency.SAPPHIRE)
				essenceSource = EssenceSourceEnum.crystal_gacha;
			if(currency == Currency.GOLD)
				essenceSource = EssenceSourceEnum.gold_gacha;
			
			ShopTemplate shop = EssencesBonusManager.Instance.CheckForBonus(crashAwards.items.ToArray(), crashAwards.moneys.ToArray(), null, essenceSource);

			anim.Play("Crash");
			StartCoroutine(WaitAndShow(shop));
			panelRoulette.SetBtnActive(false);
			MenuSound.instance.BackgroundPlay();

			//Analytics
			MyAnalytics.SpinRoulette(currency, award.cost10, COUNT_10);
			MyAnalytics.RouletteAwards(currency, crashAwards);
			MyAnalytics.AddCurrency(crashAwards.moneys, "Roulette_10");
			MyAnalytics.SpendCurrency(currency, award.cost10, "Roulette_10", string.Empty);
		}

		/// <summary>
		/// Waits 0.1 s of real time, which Time.timeScale does not affect, then opens RewardPanel
		/// with the bonus-checked template and a source that matches the currency. For a currency
		/// that is neither sapphire nor gold no popup opens, but the buttons are still re-enabled
		/// and the egg goes back to Idle.
		/// </summary>
		private System.Collections.IEnumerator  WaitAndShow(ShopTemplate shopToShow)
		{
			yield return new WaitForSecondsRealtime(0.1f) ;
				if (currency == Currency.SAPPHIRE)
				{
					RewardPanel.Instance.Show(shopToShow.items, shopToShow.money, shopToShow.pet, currency, new ActionEntityWhereFromCrystalGacha());
				}
				if (currency == Currency.GOLD)
				{
					RewardPanel.Instance.Show(shopToShow.items, shopToShow.money, shopToShow.pet, currency, new ActionEntityWhereFromGoldGacha());
					Debug.Log("GoldGatcha");
				}
			panelRoulette.SetBtnActive(true);
			anim.Play("Idle");
		}

		/// <summary>
		/// Grants the awards stored by the last crack to the player under the source label
		/// Roulette, stops the background music started at the crack, and re-enables the buttons.
		/// </summary>
		public void Take(){
			anim.Play("Idle");
			MenuSound.instance.BackgroundStop();
			MyPlayer.instance.AddItem(crashAwards, "Roulette");
				
			
			foreach(var item in crashAwards.items)
			{
				var tackAction = new AtomicGet{Position = new Coordinate{X=SceneIsland.instance.player.position.x,Z=SceneIsland.instance.player.position.z},
					Time = MyNetworkTime.Instance.GetTimeUTC(),
					What = new ActionEntityWhatItem
					{
						Name = item.name,
						Subtype = item.itemInfo.type,
						Amount = item.amount
					}
				};
				if(currency == Currency.SAPPHIRE)
				{
					tackAction.From = new ActionEntityWhereFromCrystalGacha();
				}
				else if (currency == Currency.GOLD)
				{
					tackAction.From = new ActionEntityWhereFromGoldGacha();
				}
			}
			foreach(var money in crashAwards.moneys)
			{
				var tackAction = new AtomicGet{Position = new Coordinate{X=SceneIsland.instance.player.position.x,Z=SceneIsland.instance.player.position.z},
					Time = MyNetworkTime.Instance.GetTimeUTC(),
					What = new ActionEntityWhatCurrency
					{
						Name=money.name,
						Amount = money.amount
					}
                };
				if(currency == Currency.SAPPHIRE)
				{
					tackAction.From = new ActionEntityWhereFromCrystalGacha();
				}
				else if (currency == Currency.GOLD)
				{
					tackAction.From = new ActionEntityWhereFromGoldGacha();
				}
			}
			panelRoulette.SetBtnActive(true);
		}

		public void ShowEggInfo(){
			eggInfo.Show(award);
		}
		public void StartCrackling(){
			MenuSound.instance.CracklingPlay();
		}
		/// <summary>
		/// Award template for this currency, set in Init; crashAwards holds the latest roll until
		/// Take grants it.
		/// </summary>
		RouletteAwardsTemplate award;
		RouletteAwards crashAwards;

		/// <summary>
		/// Plays the fanfare start and opens PanelRouletteTake with the latest roll; closing that
		/// panel calls back into Take.
		/// </summary>
		private void AddCrashAwards(){
          MenuSound.instance.FanfaraStartPlay();
          panelTake.Show(this, crashAwards);
        }
	}
}
