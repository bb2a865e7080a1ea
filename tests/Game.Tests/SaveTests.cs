/*
 * Covers the save layer end to end, from file encryption and backup copies to deletion and the
 * menu's new-game, continue and cloud-slot flows. Most tests build a save with Game.NewGame or
 * NormalAndPixelSaves, then quit the engine and boot the same folder again to check what came
 * back. Application.persistentDataPath and QualityManager.isLow choose which folder, "/data" or
 * "/data-Low", the save classes read and write. Files is used to compare a folder's files before
 * and after an action.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Survival;
using Survival.Interface.Game.Sales;
using Survival.Interface.Menu;
using Survival.Interface.RewardedChest;
using Survival.Save;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SaveTests {
    [Fact]
    public void SaveFilesAreReversibleKeepTheOldCopyAndFallBackToIt () {
        // Encryption and decryption must be exact inverses on a small JSON string.
        Assert.Equal("{\"a\":1}", LoadSaveHelper.DecryptData(LoadSaveHelper.EncryptData("{\"a\":1}")));
        Game.NewRun(Game.NewDataFolder());
        Application.persistentDataPath = Game.NewDataFolder();
        Directory.CreateDirectory(Application.persistentDataPath + "/data");
        SaveTemp.SaveCurrentTemp(new SaveTemp { bedRegion = "first" });
        // Two saves leave a current file and a previous copy, and the temporary file used while
        // writing must not remain afterwards.
        SaveTemp.SaveCurrentTemp(new SaveTemp { bedRegion = "second" });
        Assert.False(File.Exists(Application.persistentDataPath + "/data/tempTemp.json"));
        Assert.Equal("second", SaveTemp.LoadFromPersistentData().bedRegion);
        File.WriteAllText(Application.persistentDataPath + "/data/temp.json", "damaged");
        // Once temp.json is unreadable, the load falls back to the previous copy, which holds the
        // first save.
        Assert.Equal("first", SaveTemp.LoadFromPersistentData().bedRegion);
        // A save by folder and name is read back by the same folder and name.
        JsonPersistentHelper.Save(Application.persistentDataPath + "/named", "file", new SaveTemp { bedRegion = "named" }, true);
        Assert.Equal("named", JsonPersistentHelper.Load<SaveTemp>(Application.persistentDataPath + "/named", "file").bedRegion);
    }

    [Fact]
    public void DeletedSavesDoNotComeBackFromTheOldCopyOrTheLowFolder () {
        string folder = Game.NewDataFolder();
        Game.NewRun(folder);
        Application.persistentDataPath = folder;
        // Low quality makes saves use "/data-Low", so deletion is checked against the low folder
        // and "/user_data" as well as "/data".
        QualityManager.isLow = true;
        foreach (var dir in new[] { "/data", "/data-Low", "/user_data" })
            Directory.CreateDirectory(folder + dir);
        // Each record is saved twice so that an older copy exists; every delete must remove that
        // copy too, or the loads below would return it.
        for (int i = 0; i < 2; i++) {
            BalanceDataCollection.SaveCurrentBalance(new BalanceDataCollection { Golds = 5 });
            // Index initializer: adds key 1 to the boxes dictionary the new SaveChest already
            // holds, rather than replacing it.
            SaveChest.SaveCurrentChest(new SaveChest { boxes = { [1] = new DropBox() } });
            PetResurrectionTimersCollection.SaveTimers(new PetResurrectionTimersCollection { Timers = new List<PetRessurectionTimer>[0] });
            CurrentUserSale.SaveCurrentUserSales(new CurrentUserSale { CurrentDownTime = 5 });
            SaveUserData.SaveCurrentUserData(new SaveUserData { AbTest = ABTestVersion.IOS });
            SavePlayerStatistic.SaveCurrentStatistic(new SavePlayerStatistic { Kills = 3 });
        }
        BalanceDataCollection.DeleteBalance();
        SaveChest.DeleteCurrentChest();
        PetResurrectionTimersCollection.DeleteCurrentTimers();
        CurrentUserSale.DeleteCurrentSales();
        SaveUserData.DeleteUserData();
        SavePlayerStatistic.DeleteStatistic();
        Assert.Equal(0, BalanceDataCollection.LoadFromPersistentData().Golds);
        Assert.Empty(SaveChest.LoadFromPersistentData().boxes);
        Assert.Null(PetResurrectionTimersCollection.LoadFromPersistentData().Timers);
        Assert.Equal(0, CurrentUserSale.LoadFromPersistentData().CurrentDownTime);
        // After deletion the group falls back to a value other than the saved IOS one.
        Assert.NotEqual(ABTestVersion.IOS, SaveUserData.LoadFromPersistentData().AbTest);
        Assert.Equal(0, SavePlayerStatistic.LoadFromPersistentData().Kills);
    }

    [Fact]
    public void NewGameFromTheMenuWritesSlotZeroAtTheSpawnPointAndStartsTheTutorial () {
        string folder = Game.NewGame();
        Assert.Equal(0, SaveController.CurrentSlot);
        Assert.False(MyPlayer.instance.inMenu);
        Assert.Equal(SceneIsland.instance.SpawnPoint.position, UserControlPerson.instance.position);
        // A new game starts with exactly these three items, in this order.
        Assert.Equal(new[] { "Primal_Axe", "Primal_Pickaxe", "Berries" }, MyPlayer.instance.items.Items.Select(i => i.itemName));
        foreach (var file in new[] { "items", "stats", "temp", "statistics", "player_position", "pets_data" })
            Assert.True(File.Exists(Path.Combine(folder, "data", file + ".json")), file);
        Assert.True(TutorialController.instance.IsActive);
        // Any exception logged during the new game fails the test.
        Assert.DoesNotContain("[Exception]", Game.Output.ToString());
    }

    [Fact]
    public void ContinueLoadsTheSavedRegionAndRestoresThePlayer () {
        string folder = Game.NewGame();
        var player = MyPlayer.instance;
        player.items.Items[0].isEquipped = true;
        player.AddHP("test", -30, false);
        // The argument is an id, not a count: KillsDict[1007] is expected to be 1 after reload.
        player.statistic.AddKills(1007);
        player.difficult.difficult = Difficult.HARD;
        player.pet = new SavePlayerPet { id = 1007, HP = 40 }.GetPet();
        UserControlPerson.instance.position = new Vector3(3, 1, 4);
        Engine.Quit();

        Game.Boot(folder);
        Program.Execute("call PanelMenu.ChooseNormalType");
        // The continue button is only usable once slot 0 holds a save.
        Assert.True(Game.Field<Button>(Object.FindObjectOfType<PanelMenu>(), "btnNormalContinue").interactable);
        Program.Execute("call PanelMenu.StartGame false");
        Assert.Equal("Island_1", SceneLoader.NextScene);
        Engine.Run(5);
        player = MyPlayer.instance;
        Assert.False(player.inMenu);
        Assert.Equal(3, player.items.Items.Count);
        Assert.True(player.items.GetItemInSlot(EquipedSlot.RightArm).itemName == "Primal_Axe");
        // 100 HP less the 30 taken before quitting gives 70.
        Assert.Equal(70, player.stats.GetStatValue(StatEnum.HP));
        Assert.Equal(10, player.stats.GetStatValue(StatEnum.ATTACK));
        Assert.Equal(new Vector3(3, 1, 4), UserControlPerson.instance.position);
        Assert.Equal(1, player.statistic.KillsDict[1007]);
        Assert.Equal(Difficult.HARD, player.difficult.difficult);
        Assert.Equal(40, player.pet.HP);
        // Pet id 1007 is expected to come back with the template named "Lion".
        Assert.Equal("Lion", player.pet.template.name);
    }

    /// <summary>
    /// A normal save started on the new-game panel, HARD; then a pixel one left at (3, 1, 4).
    /// </summary>
    private static string NormalAndPixelSaves () {
        // Both saves go into one fresh folder: the first in "/data" through the new-game panel,
        // the second in "/data-Low" once pixel mode is on. Each run is given five seconds before
        // quitting so its files are written.
        string folder = Game.NewDataFolder();
        Game.Boot(folder);
        Program.Execute("call PanelNewGame.SetDifficult");
        Program.Execute("call PanelNewGame.NoTutorial");
        Engine.Run(5);
        Assert.Equal(Difficult.HARD, MyPlayer.instance.difficult.difficult);
        Engine.Quit();
        Game.Boot(folder);
        Balance.pixelMod = true;
        Program.Execute("call PanelMenu.ChoosePixelType");
        Program.Execute("call PanelMenu.CreateNewGame");
        Engine.Run(5);
        UserControlPerson.instance.position = new Vector3(3, 1, 4);
        Engine.Quit();
        return folder;
    }

    /// <summary>
    /// Builds a snapshot of every file in the folder as sorted path and contents lines. Two equal
    /// snapshots mean nothing was added, removed or rewritten.
    /// </summary>
    private static string Files (string folder) {
        return string.Join("\n", Directory.GetFiles(folder).OrderBy(f => f).Select(f => f + " " + File.ReadAllText(f)));
    }

    [Fact]
    public void TheMenuDropsNoChestCountsNoTimeAndWritesOverNoSave () {
        string folder = NormalAndPixelSaves();
        Game.Boot(folder);
        string pixel = Files(folder + "/data-Low");
        // Five minutes in the menu must neither drop the parachute chest nor trigger a write to
        // the pixel save.
        Engine.Run(5 * 60 + 1);
        Assert.False(RewardedVideoChecker.Instance.RewardChest.gameObject.activeSelf);
        Program.Execute("call PanelMenu.ChoosePixelType");
        Engine.Quit();
        // Choosing the pixel type without starting it must leave the pixel files exactly as they
        // were.
        Assert.Equal(pixel, Files(folder + "/data-Low"));
    }

    [Fact]
    public void ContinueOfAPixelGameLoadsThePixelIslandWhereThePlayerWasSaved () {
        Game.Boot(NormalAndPixelSaves());
        Program.Execute("call PanelMenu.ChoosePixelType");
        Program.Execute("call PanelMenu.StartGame false");
        // The pixel save continues into the "-Low" variant of the island.
        Assert.Equal("Island_1-Low", SceneLoader.NextScene);
        Engine.Run(5);
        Assert.Equal("Island_1-Low", SceneIsland.instance.Region);
        Assert.True(SceneController.instance.panelController.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(3, 1, 4), UserControlPerson.instance.position);
    }

    [Fact]
    public void ContinueWithTheBowEquippedShowsTheAimCircle () {
        string folder = Game.NewGame();
        MyPlayer.instance.AddItem(new[] { new ShopTemplateActionsItems("Primal_Bow") }, "test", false);
        MyPlayer.instance.EquipItem(MyPlayer.instance.items.GetItemWithName("Primal_Bow"));
        Engine.Quit();

        Game.Boot(folder);
        Program.Execute("call PanelMenu.ChooseNormalType");
        Program.Execute("call PanelMenu.StartGame false");
        Engine.Run(5);
        // With the bow equipped when the save was made, the aim circle is shown as soon as the
        // game is continued.
        Assert.True(SceneController.instance.panelInteraction.joystick.goAim.activeSelf);
    }

    [Fact]
    public void SlotsShowTheirNumberAndThePlayTimeOfTheirSave () {
        string folder = Game.NewGame();
        MyPlayer.instance.statistic.time = 3725;
        Engine.Quit();
        Game.Boot(folder);
        var slots = Object.FindObjectsOfType<PanelLoadSlot>().OrderBy(s => s.id).ToArray();
        Assert.Equal("Slot 1", slots[0].SlotNumber.text);
        // 3725 seconds is 1 hour, 2 minutes and 5 seconds, shown as "01:02:05".
        Assert.Equal("01:02:05", slots[0].textSaveTime.text);
        Assert.True(slots[0].textSaveTime.enabled);
        Assert.Equal("Slot 2", slots[1].SlotNumber.text);
        // An empty slot hides the play time and shows its not-available text.
        Assert.False(slots[1].textSaveTime.enabled);
        Assert.True(slots[1].textNotEnable.enabled);
    }

    [Fact]
    public void AutosaveRunsEveryIntervalUntilASceneUnloadsAndQuitSaves () {
        string folder = Game.NewGame();
        Engine.Run(5 * 60);
        // After 300 seconds both autosave passes have logged.
        Assert.Contains("Auto SaveMainData", Game.Output.ToString());
        Assert.Contains("Auto SaveTrashData", Game.Output.ToString());
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("UI_Offer");
        Engine.Run(1);
        Game.Output.GetStringBuilder().Clear();
        Engine.Run(5 * 60);
        // Once the UI_Offer scene is unloaded, another 300 seconds bring no autosave at all.
        Assert.DoesNotContain("Auto Save", Game.Output.ToString());
        MyPlayer.instance.AddHP("test", -10, false);
        Engine.Pause(true);
        Game.NewRun(folder);
        Application.persistentDataPath = folder;
        // Pausing saves the stats: the new run reads 100 − 10 = 90 HP from disk.
        Assert.Equal(90, ParseObjects.instance.Stats.playerStats[StatEnum.HP]);
    }

    [Fact]
    public void DeathResurrectsInPlaceOrAtTheBedAndHardDropsTheBag () {
        Game.NewGame();
        var player = MyPlayer.instance;
        var panelDie = SceneController.instance.panelDie.gameObject;
        UserControlPerson.instance.position = new Vector3(7, 1, 7);
        player.AddHP("test", -1000, false);
        Assert.True(panelDie.activeSelf);
        Program.Execute("call SaveManager.BtnResurrectClick");
        Assert.False(panelDie.activeSelf);
        // Resurrecting in place restores full HP and keeps the death position.
        Assert.Equal(100, player.stats.GetStatValue(StatEnum.HP));
        Assert.Equal(new Vector3(7, 1, 7), UserControlPerson.instance.position);

        // No bed: the spawn point. HARD: the unequipped items go into a box on the ground.
        player.items.Items[0].isEquipped = true;
        player.difficult.difficult = Difficult.HARD;
        player.AddHP("test", -1000, false);
        Program.Execute("call SaveManager.BtnMoveToBedClick");
        // Moving to the bed still records where and in which region the player died.
        Assert.Equal(new Vector3(7, 1, 7), player.diePosition);
        Assert.Equal("Island_1", player.dieRegion);
        Assert.Equal(SceneIsland.instance.SpawnPoint.position, UserControlPerson.instance.position);
        Assert.Equal("Primal_Axe", player.items.Items.Single().itemName);
        // On HARD only the equipped axe is kept, and the two unequipped starting items go into a
        // single box.
        Assert.Equal(2, ParseObjects.instance.Buildings.boxes.Values.Single().items.Count);
        Assert.True(SceneController.instance.panelAfterResurrect.gameObject.activeSelf);
        Assert.False(panelDie.activeSelf);
        // Two deaths so far, one per part of the test.
        Assert.Equal(2, player.statistic.Deads);

        // A bed in this region.
        player.bedPosition = new Vector3(2, 1, 2);
        player.bedRegion = "Island_1";
        player.AddHP("test", -1000, false);
        Program.Execute("call SaveManager.BtnMoveToBedClick");
        Assert.Equal(new Vector3(2, 1, 2), UserControlPerson.instance.position);
    }

    [Fact]
    public void TheIslandSpawnsThePlayerAtTheBedOfItsRegionElseAtTheSpawnPoint () {
        Game.NewGame();
        var island = SceneIsland.instance;
        MyPlayer.instance.bedPosition = new Vector3(2, 1, 2);
        MyPlayer.instance.bedRegion = "Island_1";
        island.Init();
        Assert.Same(UserControlPerson.instance.transform, island.player);
        Assert.Equal(new Vector3(2, 1, 2), island.player.position);
        MyPlayer.instance.bedRegion = "Island_2";
        island.Init();
        // A bed in another region is ignored, and Init places the player at the spawn point.
        Assert.Equal(island.SpawnPoint.position, island.player.position);
    }

    [Fact]
    public void TheABGroupIsPickedOnceAndKept () {
        string folder = Game.NewDataFolder();
        Game.Boot(folder);
        var group = ParseObjects.instance.UserData.AbTest;
        // The first boot picks a group, logs it once and saves it to user data.
        Assert.Contains("PlayerEnter(" + group + ")", Game.Output.ToString());
        Assert.Equal(group, SaveUserData.LoadFromPersistentData().AbTest);
        Game.Boot(folder);
        Assert.Equal(group, ParseObjects.instance.UserData.AbTest);
        // A second boot reads the saved group and logs no new entry.
        Assert.DoesNotContain("PlayerEnter", Game.Output.ToString());
    }

    [Fact]
    public void CloudSlotsLinkTheOfferedFileAndLoadThePickedOne () {
        string folder = Game.NewDataFolder();
        Game.Boot(folder);
        var newGame = Object.FindObjectOfType<PanelNewGame>();
        SaveController.CurrentSlot = 0;
        newGame.UseCloud(true);
        Assert.Equal("Save1", SaveController.GetCloudFileName(0));
        newGame.UseCloud(false);
        // Turning the cloud off unlinks slot 0 and leaves an empty file name.
        Assert.Equal("", SaveController.GetCloudFileName(0));
        var settings = Object.FindObjectOfType<Survival.Interface.Game.Settings.PanelSettings>(true);
        settings.ToggleCloud();
        Assert.Equal("Save1", SaveController.GetCloudFileName(0));
        settings.ToggleCloud();
        Assert.Equal("", SaveController.GetCloudFileName(0));

        var slot = Object.FindObjectsOfType<PanelLoadSlot>().Single(s => s.id == 1);
        slot.LoadFromCloud();
        // With no cloud folder present, loading finds nothing and the play time stays hidden.
        Assert.False(slot.textSaveTime.enabled);
        Directory.CreateDirectory(folder + "/cloud");
        File.WriteAllText(folder + "/cloud/Save7", "{\"time\":3725}");
        slot.LoadFromCloud();
        Assert.Equal("Save7", SaveController.GetCloudFileName(1));
        // The file found in the cloud folder is linked to slot 1, and its saved time of 3725
        // seconds is shown as "01:02:05".
        Assert.Equal("01:02:05", slot.textSaveTime.text);
    }
}
