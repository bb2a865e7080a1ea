/*
 * Exercises the incident system end to end. Each fact boots the program into a fresh data folder,
 * drives it through console commands and the engine clock, and checks both the live objects and
 * the JSON files the program writes. Boot and StartIncident are the shared setup: every fact boots
 * first. Facts that need an active incident then put the first configured one into slot 0's
 * Started list, so later assertions look at the same instance the program holds. Saved state is
 * checked by reloading the collection or log from the data folder, not by trusting memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Script.NewIncident;
using Survival.Incendent;
using Survival.Quest;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Action = Survival.Incendent.Action;

public class IncidentTests {
    // The program in a fresh data folder (optionally filled first), with slot 0 chosen.
    private static string Boot (System.Action<string> fill = null) {
        string folder = Game.NewDataFolder();
        fill?.Invoke(Path.Combine(folder, "data"));
        Game.Boot(folder);
        SaveController.CurrentSlot = 0;
        return Path.Combine(folder, "data");
    }

    // The configured incident, started in slot 0.
    private static Incendent StartIncident () {
        // Returns the very object it adds, so a fact can change it (for example the timer
        // currency) and see the panels react to that same instance.
        var incendent = ParseObjects.instance.incendent.Incendents[0];
        ParseObjects.instance.CurrentUserIncendents.Started[0].Add(incendent);
        return incendent;
    }

    private static T Live<T> () where T : Object {
        // Passing true also searches inactive objects. Single throws unless exactly one object
        // matches, so a missing or duplicated component fails the fact at once.
        return Object.FindObjectsOfType<T>(true).Single();
    }

    [Fact]
    public void ConfigLoadsTypedIncidentsAndSettingDropsTheCache () {
        Boot();
        var config = ParseObjects.instance.incendent;
        var incendent = config.Incendents.Single();
        // The timer's currency and cost, and the action and entity lists, come out of parsing as
        // their concrete classes, not as base types.
        Assert.Equal(Currency.SAPPHIRE, incendent.Properties.Timer.Currency);
        Assert.Equal(5, incendent.Properties.Timer.Cost);
        var get = Assert.IsType<Get>(incendent.Completes[0].Actions[0]);
        Assert.Equal("Stone", Assert.IsType<ActionEntityWhatItem>(get.Whats[0]).Name);
        Assert.IsType<ActionEntityWhereFromShop>(get.Froms[0]);
        Assert.Equal(Currency.GOLD, Assert.IsType<ActionEntityWhereWithCurrency>(get.Withs[0]).Subtype);
        Assert.IsType<CallPet>(incendent.Completes[0].Actions[1]);
        // Assigning the same config back still makes the getter return a different object. The
        // setter discards the cached value and the next read builds a new one.
        ParseObjects.instance.incendent = config;
        Assert.NotSame(config, ParseObjects.instance.incendent);
    }

    [Fact]
    public void ProgressHasThreeSlotsAndSavesThroughItsSetter () {
        string data = Boot();
        var current = ParseObjects.instance.CurrentUserIncendents;
        Assert.True(File.Exists(data + "/currentIncendents.json"));
        // Counting the empty lists in each collection expects three empty slot lists in each of
        // Started, Completed and Failed.
        foreach (var lists in new[] { current.Started, current.Completed, current.Failed })
            Assert.Equal(3, lists.Count(l => l.Count == 0));
        StartIncident();
        // Reassigning the same collection is what triggers the save. The reload proves that the
        // Get keeps its concrete type on disk and that only slot 0 received the incident.
        ParseObjects.instance.CurrentUserIncendents = current;
        var saved = CurrentIncendentsCollection.LoadFromPersistentData(data);
        Assert.IsType<Get>(saved.Started[0].Single().Completes[0].Actions[0]);
        Assert.Empty(saved.Started[1]);
        // A new game clears the slot's lists.
        Program.Execute("call PanelMenu.ChooseNormalType");
        Program.Execute("call PanelMenu.NoTutorial");
        Engine.Run(5);
        Assert.Empty(ParseObjects.instance.CurrentUserIncendents.Started[0]);
    }

    [Fact]
    public void ActionLogIsInjectedLoadedAndSavedWithoutTimeRecords () {
        string data = Boot();
        var checker = Live<IncendentChecker>();
        // The live checker is the same object as the static hook and AddTimePanel's private field,
        // so all three read one shared instance.
        Assert.Same(checker, AtomicActionChecker.IncendentChecker);
        Assert.Same(checker, Game.Field<IncendentChecker>(Live<AddTimePanel>(), "_incendentChecker"));
        var log = AtomicActionChecker.Instance.Log;
        Assert.Equal(3, log.AtomicActionsSlot.Length);
        string file = data + "/atomicActionsLog.json";
        // An AtomicTime goes in beside an AtomicGet. After pausing writes the log, the file
        // contains the get record but not the time record.
        log.AtomicActionsSlot[0].Add(new AtomicTime());
        log.AtomicActionsSlot[0].Add(new AtomicGet { What = new ActionEntityWhatItem { Name = "Stone" } });
        Engine.Pause(true);
        Assert.Contains("AtomicGet", File.ReadAllText(file));
        Assert.DoesNotContain("AtomicTime", File.ReadAllText(file));
        // Slot 1's new entry is not on disk after 1790 s but is there after 1801 s, so a periodic
        // save falls inside that window.
        log.AtomicActionsSlot[1].Add(new AtomicGet());
        Program.Execute("wait 1790");
        Assert.Empty(AtomicActionsLog.LoadFromPersistentData(data).AtomicActionsSlot[1]);
        Program.Execute("wait 11");
        Assert.Single(AtomicActionsLog.LoadFromPersistentData(data).AtomicActionsSlot[1]);
        // Clearing slot 0 and then quitting writes the emptied slot, as the reload after Quit
        // shows.
        AtomicActionChecker.Instance.ClearLog(0);
        Engine.Quit();
        Assert.Empty(AtomicActionsLog.LoadFromPersistentData(data).AtomicActionsSlot[0]);
    }

    [Fact]
    public void ConditionsAreMetSortedStoredAndMerged () {
        var stored = new Get { Amount = 2, Text = "#IncGet" };
        // The Get is saved into the data folder before boot, so the checker's action list is
        // loaded from that file. Booting also creates the call-pet file on its own.
        string data = Boot(folder => {
            Directory.CreateDirectory(folder);
            JsonPersistentHelper.Save(folder + "/currentGets.json", new CurrentActions<Get> { Actions = new List<Get> { stored } }, false);
        });
        var checker = Live<ActionChecker>();
        var get = (Get)checker.Actions.Single();
        Assert.Equal("#IncGet", get.Text);
        Assert.True(File.Exists(data + "/currentCallPets.json"));
        // Progress 1 of 2 is unmet, while a CallPet with progress 1 counts as met. The sorter then
        // puts the unmet Get ahead of the met CallPet.
        get.CurrentAmount = 1;
        Assert.False(checker.CheckActionCondition(get));
        var met = new CallPet { CurrentAmount = 1 };
        Assert.True(checker.CheckActionCondition(met));
        var order = new List<Action> { met, get };
        order.Sort(new ActionSorter());
        Assert.Same(get, order[0]);
        // A newer definition: new target and entities, progress and the map area kept.
        get.Coords = new RectCoords();
        var newer = new Get { Amount = 4, Whats = new ActionEntityWhat[] { new ActionEntityWhatItem { Name = "Wood" } } };
        // UpdateVersion takes the newer Amount (4) and Whats (Wood). It keeps CurrentAmount 1 and
        // the Coords set just before, even though the newer Get has no Coords.
        get.UpdateVersion(newer);
        Assert.Equal(4, get.Amount);
        Assert.Equal(1, get.CurrentAmount);
        Assert.NotNull(get.Coords);
        Assert.Equal("Wood", get.Whats[0].Name);
    }

    [Fact]
    public void TimerPopupChargesForTimeOrFailsTheIncident () {
        string data = Boot();
        var incendent = StartIncident();
        var panel = Live<AddTimePanel>();
        // 7 sapphires against a cost of 5: one purchase leaves 2. It also moves the end 600 s past
        // the time read just before, and the upper bound allows one second of drift.
        Balance.Add(Currency.SAPPHIRE, 7);
        panel.Show(incendent);
        Assert.Equal("5", panel.RepeatCostText.text);
        Assert.Equal("SAPPHIRE_little", panel.CurrencyImage.sprite.name);
        var before = MyNetworkTime.Instance.GetTimeUTC();
        Assert.Equal("ok", Program.Execute("call AddTimePanel.AddTime"));
        Assert.Equal(2, Balance.Get(Currency.SAPPHIRE));
        Assert.InRange(incendent.Properties.Timer.End, before.AddSeconds(600), before.AddSeconds(601));
        Assert.False(panel.gameObject.activeSelf);
        // After a tick the quest menu shows the incident's title, and the quest panel shows one
        // box per completion action.
        Program.Execute("wait 0.1");
        Assert.Equal("Stone for the camp", Live<MenuQuestContainer>().QuestsText.text);
        Assert.Equal(2, Live<QuestPanel>().Scroll.ConditionBoxesList.Count);
        // Too little left: nothing is charged and the end stays.
        var end = incendent.Properties.Timer.End;
        panel.Show(incendent);
        Program.Execute("call AddTimePanel.AddTime");
        Assert.Equal(2, Balance.Get(Currency.SAPPHIRE));
        Assert.Equal(end, incendent.Properties.Timer.End);
        panel.Show(incendent);
        // Fail moves the incident from Started to Failed in the saved file. A tick later the quest
        // text and the condition boxes are empty.
        Program.Execute("call AddTimePanel.Fail");
        var saved = CurrentIncendentsCollection.LoadFromPersistentData(data);
        Assert.Empty(saved.Started[0]);
        Assert.Equal("#IncStoneForTheCamp", saved.Failed[0].Single().Name);
        Program.Execute("wait 0.1");
        Assert.Equal("", Live<MenuQuestContainer>().QuestsText.text);
        Assert.Empty(Live<QuestPanel>().Scroll.ConditionBoxesList);
        // Changing the timer currency changes the icon. The sprite names are not simply the enum
        // names.
        incendent.Properties.Timer.Currency = Currency.COIN;
        panel.Show(incendent);
        Assert.Equal("coin_little", panel.CurrencyImage.sprite.name);
    }

    [Fact]
    public void ConditionRowsShowTheActionAndOneClickSkipsOnce () {
        Boot();
        var get = (Get)StartIncident().Completes[0].Actions[0];
        // With 10 sapphires, the first row describes the Get from its entities and shows 0 of its
        // 3 with a skip price of 2. The CallPet row has no skip button, check, price or currency.
        Balance.Add(Currency.SAPPHIRE, 10);
        Program.Execute("call QuestPanel.UpdateQuestScroll");
        var rows = Live<QuestPanel>().Scroll.ConditionBoxesList;
        var row = rows[0];
        Assert.Equal("Get Stone from the shop with Gold", row.ConditionText.text);
        Assert.Equal("0/3", row.ConditionCountText.text);
        Assert.Equal("Stone", row.ConditionImage.sprite.name);
        Assert.Equal("2", row.CheckCostText.text);
        Assert.Equal("SAPPHIRE_little", row.CurrencyImage.sprite.name);
        Assert.True(row.SkipButton.gameObject.activeInHierarchy);
        Assert.False(row.CheckImage.gameObject.activeInHierarchy);
        Assert.Equal("Call Raptor", rows[1].ConditionText.text);
        Assert.False(rows[1].SkipButton.gameObject.activeInHierarchy || rows[1].CheckImage.gameObject.activeInHierarchy);
        Assert.False(rows[1].CheckCostText.gameObject.activeInHierarchy || rows[1].CurrencyImage.gameObject.activeInHierarchy);
        // Entering the skip price again must not make one click skip twice.
        row.CheckState.Value = CheckConditionVisualState.None;
        row.CheckState.Value = CheckConditionVisualState.Cost;
        // A single click charges once (10 - 2 = 8) and marks the action checked. A tick later the
        // row shows the check and 3/3, and the price is hidden.
        Program.Execute("call ObservablePointerClickTrigger.OnPointerClick 0,0");
        Assert.Equal(8, Balance.Get(Currency.SAPPHIRE));
        Assert.True(get.Check);
        Program.Execute("wait 0.1");
        Assert.True(rows[0].CheckImage.gameObject.activeInHierarchy);
        Assert.Equal("3/3", rows[0].ConditionCountText.text);
        Assert.False(rows[0].CheckCostText.gameObject.activeInHierarchy || rows[0].CurrencyImage.gameObject.activeInHierarchy);
    }
}
