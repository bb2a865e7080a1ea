/*
 * Exercises the roulette eggs, the timed parachute chest, daily and ad rewards, the timer store,
 * and the quest table with its reward widgets, mostly against a fresh game from Game.NewGame. Each
 * test drives the panels through their button methods or Program.Execute command strings.
 * Engine.Run then advances game time so delayed results land. Rewards are checked by comparing
 * balances and item counts from before and after.
 */
using System.Linq;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Roulette;
using Survival.Interface.Game.Shop;
using Survival.Interface.RewardedChest;
using Survival.Quest;
using Survival.Timer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class RouletteTests {
    [Fact]
    public void CrackingEggsChargesCountsAndGrantsTheRollOnce () {
        Game.NewGame();
        var roulette = SceneRoulette.instance.panelRoulette;
        var egg = roulette.eggs[0];
        roulette.Show(0);
        // The ten-egg price is below ten single prices: 900 against 10 × 100.
        Assert.Equal("100", egg.textGoldCost1.text);
        Assert.Equal("900", egg.textGoldCost10.text);
        // Short of gold: the shop's gold page, nothing spent.
        egg.BtnCrash10Egg();
        Assert.False(roulette.gameObject.activeSelf);
        Assert.Equal(ShopItemType.GOLD, SceneOption.instance.panelShop.selectType);

        // Tops gold up to exactly 1000 whatever the new game started with; from 250 it adds 750.
        // After the 900 charge, 100 remains, which is where the 100 in the balance check comes
        // from.
        Balance.Add(Currency.GOLD, 1000 - Balance.Get(Currency.GOLD));
        roulette.Show(0);
        int meat = MyPlayer.instance.items.GetItemCountByTemplateId("Meat");
        egg.BtnCrash10Egg();
        // The crack button stays locked while the roll plays out, and the test expects it to be
        // usable again after one second of game time.
        Assert.False(roulette.crashButtons[0].interactable);
        Engine.Run(1);
        var awards = Game.Field<RouletteAwards>(egg, "crashAwards");
        int gold = awards.moneys.Sum(m => m.amount);
        // Counts prizes back into rolls, taking each gold prize as 50 and each roll of meat as two
        // pieces. For example, 150 gold and 14 meat give 3 + 7 = 10 rolls.
        int rolls = gold / 50 + awards.items.Sum(i => i.name == "Meat" ? i.amount / 2 : i.amount);
        Assert.Equal(10, rolls);
        Assert.Equal(100 + gold, Balance.Get(Currency.GOLD));
        Assert.Equal(meat + awards.items.Where(i => i.name == "Meat").Sum(i => i.amount), MyPlayer.instance.items.GetItemCountByTemplateId("Meat"));
        Assert.True(RewardPanel.Instance.panel.activeSelf);
        Assert.True(roulette.crashButtons[0].interactable);
        // Ten eggs cracked at once fill the ten-step day strip and mark it complete.
        Assert.Equal("10/10", egg.dayAward.textCount.text);
        Assert.True(egg.dayAward.dayComplete.activeSelf);

        // A new day window starts the count again.
        egg.ResetRouletteTime();
        Assert.Equal("0/10", egg.dayAward.textCount.text);
        Assert.False(egg.dayAward.dayComplete.activeSelf);

        // A day later both eggs start again, whichever is opened first.
        Balance.Add(Currency.SAPPHIRE, 10);
        roulette.Show(1);
        roulette.eggs[1].BtnCrash1Egg();
        Engine.Run(1);
        var resetTime = typeof(PanelRouletteEgg).GetProperty("rouletteTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // Sets each egg's non-public rouletteTime to 1 before reopening both eggs. The test
        // expects each one to show 0/10 again, whichever is shown first.
        foreach (var e in roulette.eggs) resetTime.SetValue(e, 1L);
        roulette.Show(0);
        roulette.Show(1);
        Assert.Equal(new[] { "0/10", "0/10" }, roulette.eggs.Select(e => e.dayAward.textCount.text));
    }

    [Fact]
    public void EggInfoListsSpecialPrizesFirstAndShowsTheClickedRow () {
        Game.NewGame();
        var roulette = SceneRoulette.instance.panelRoulette;
        roulette.Show(0);
        roulette.eggs[0].ShowEggInfo();
        var info = roulette.eggs[0].eggInfo;
        var rows = Game.Field<System.Collections.Generic.List<PanelRouletteEggInfoTemplate>>(info, "childObject");
        // The special prize leads the list and is the row selected when the panel opens.
        Assert.Equal(new[] { "Primal bow", "Gold", "Meat" }, rows.Select(r => r.myName));
        Assert.Equal("Primal bow", info.ItemNameText.text);
        rows[2].BtnClick();
        Assert.Equal("Meat", info.ItemNameText.text);
        Assert.True(rows[2].Select.activeSelf);
        Assert.False(rows[0].Select.activeSelf);

        // The sapphire egg shows its own day strip and prize list.
        roulette.Show(1);
        // Goes through the command string rather than a direct call, and the test expects it to
        // reach the egg currently shown.
        Program.Execute("call PanelRouletteEgg.ShowEggInfo");
        Assert.True(roulette.eggs[1].dayAward.gameObject.activeInHierarchy);
        Assert.True(roulette.eggs[1].eggInfo.gameObject.activeInHierarchy);
        Assert.Equal("Crystal sword", roulette.eggs[1].eggInfo.ItemNameText.text);
    }

    [Fact]
    public void TheParachuteChestFallsEveryFiveMinutesAndItsVideoGrantsOnePrizePerGroup () {
        Game.NewGame();
        var chest = RewardedVideoChecker.Instance;
        // 301 seconds, one past five minutes, is enough for the chest to drop.
        Engine.Run(5 * 60 + 1);
        Assert.True(chest.RewardChest.gameObject.activeSelf);
        Program.Execute("call ObservablePointerClickTrigger.OnPointerClick 0,0");
        Engine.Run(0.2f);
        Assert.True(chest.ParachutePanel.activeSelf);
        // Opening the parachute panel pauses the game and hides the scene controller; watching the
        // video undoes both.
        Assert.True(MApplication.pause);
        Assert.False(SceneController.instance.gameObject.activeSelf);
        int gold = Balance.Get(Currency.GOLD), sapphires = Balance.Get(Currency.SAPPHIRE);
        int items = MyPlayer.instance.items.Items.Sum(i => i.itemCount);
        chest.ShowVideo();
        Assert.False(MApplication.pause);
        Assert.True(SceneController.instance.gameObject.activeSelf);
        // A gold prize is counted in hundreds and a sapphire prize in fives. Exactly one currency
        // prize must arrive, for example +100 gold and no sapphires giving 1 + 0.
        Assert.Equal(1, (Balance.Get(Currency.GOLD) - gold) / 100 + (Balance.Get(Currency.SAPPHIRE) - sapphires) / 5);
        // The item group adds either one item or a stack of three.
        Assert.Contains(MyPlayer.instance.items.Items.Sum(i => i.itemCount) - items, new[] { 1, 3 });
        Assert.True(RewardPanel.Instance.panel.activeSelf);
    }

    [Fact]
    public void DailyRewardSlotsMarkTheDaysAndAdsRewardsAreWeighted () {
        Assert.NotNull(ParseObjects.instance.dailyReward);
        var reward = new DailyRewardTemplate { currency = Currency.SAPPHIRE, amount = 5 };
        var slots = Enumerable.Range(0, 3).Select(day => {
            var slot = new GameObject("Day" + day).AddComponent<PanelDailyRewardSlot>();
            Engine.Wire(slot);
            // With 2 as the second argument, index 0 is checked, index 1 is the current day and is
            // labelled "Day 2", and index 2 is neither; labels count from one.
            slot.Set(day, 2, reward);
            return slot;
        }).ToArray();
        Assert.Equal("Day 2", slots[1].textDayNumber.text);
        Assert.Equal(new[] { true, false, false }, slots.Select(s => s.Checkmark.activeSelf));
        Assert.Equal(new[] { false, true, false }, slots.Select(s => s.CurrentDay.activeSelf));
        Assert.Equal("5", slots[1].textCount.text);
        Assert.Same(MyLoad.GetIcon(Currency.SAPPHIRE), slots[1].itemIcon.sprite);

        var ads = new DailyAdsReward { money_valuable = new[] {
            new RouletteAwardsMoney { currency = Currency.GOLD, amount = 1, weight = 0 },
            new RouletteAwardsMoney { currency = Currency.SAPPHIRE, amount = 2, weight = 1 } } };
        // A weight of 0 is never drawn, so twenty draws must all give the sapphire entry.
        for (int i = 0; i < 20; i++)
            Assert.Equal(Currency.SAPPHIRE, ads.GetValuableReward().currency);
    }

    [Fact]
    public void TimersTickInTheCurrentSlotAndComeBackAfterARestart () {
        string folder = Game.NewGame();
        var timers = Object.FindObjectOfType<TimerChecker>();
        var guid = timers.AddTimer();
        Engine.Run(3);
        float ticks = timers.ProceedTimer(guid);
        // Three seconds of game time give a reading between 3 and 4.
        Assert.InRange(ticks, 3, 4);
        Assert.Equal(10 - ticks, timers.LeftTime(guid, 10));
        Assert.False(timers.CheckTimer(guid, ticks));
        // CheckTimer is true only once the elapsed time is past the threshold: false at exactly
        // the elapsed value, true one below it.
        Assert.True(timers.CheckTimer(guid, ticks - 1));
        timers.ZeroTimer(guid);
        Assert.Equal(0, timers.ProceedTimer(guid));
        Engine.Run(2);
        ticks = timers.ProceedTimer(guid);
        Engine.Quit();

        // The boot to the menu counts on in the saved slot.
        Game.Boot(folder);
        timers = Object.FindObjectOfType<TimerChecker>();
        // The saved timer keeps counting across a quit and a boot to the menu.
        Assert.True(timers.ProceedTimer(guid) > ticks);
        timers.RemoveTimer(guid);
        // Once the timer is removed, CheckTimer answers null instead of true or false.
        Assert.Null(timers.CheckTimer(guid, 1));
    }

    [Fact]
    public void TheQuestTableAnswersByTypeAndIdAndItsWidgetsShowAndStop () {
        var quests = QuestCollection.LoadFromTextAsset("data/quests");
        Assert.Equal(1, quests.GetTemplate((QuestsType)0).Single().id);
        Assert.Equal(2, quests.GetNextQuest(1).Single().id);
        // An id with no next quest gives null, and its reward reads as 0.
        Assert.Null(quests.GetNextQuest(9));
        Assert.Equal(200, quests.GetReward(2));
        Assert.Equal(0, quests.GetReward(9));

        Engine.Reset();
        var box = new GameObject("Reward", typeof(Image)).AddComponent<QuestRewardBox>();
        box.SetImage("Meat");
        Assert.Equal("Meat", box.GetComponent<Image>().sprite.name);
        box.SetImage("");
        // An empty image name hides the box instead of setting a sprite.
        Assert.False(box.gameObject.activeSelf);

        var glow = new GameObject("Glow").AddComponent<ChestGlow>();
        Engine.Wire(glow);
        glow.Stars.AddRange(Enumerable.Range(0, 3).Select(i => new GameObject("Star" + i).AddComponent<Image>()));
        glow.CompleteGlow();
        Engine.Run(0.5f);
        glow.Stop();
        var scale = glow.GlowEffect.transform.localScale;
        Engine.Run(0.5f);
        // After Stop the glow's scale is frozen, and every star is hidden.
        Assert.Equal(scale, glow.GlowEffect.transform.localScale);
        Assert.All(glow.Stars, s => Assert.False(s.gameObject.activeSelf));
    }
}
