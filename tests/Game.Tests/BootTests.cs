/*
 * Boots the program and checks the menu it ends on and the command interpreter's replies. A first
 * boot in a new data folder exits with 0 on the mode selection with Continue off, the mode calls
 * swap panels, and a call that can't be handled is echoed back as a bad command.
 */
using System;
using Object = UnityEngine.Object;
using System.IO;
using Survival.Interface.Menu;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests {
    [Fact]
    public void BootEndsOnTheModeSelectionWithNoContinue () {
        string folder = Game.NewDataFolder();
        Game.NewRun(folder);
        // An empty reader gives Main end of input at once for any console read, so the call
        // returns without waiting for typed commands.
        Console.SetIn(new StringReader(""));
        Assert.Equal(0, Program.Main(new[] { "--data", folder }));
        Assert.Contains("UiLoaded", Game.Output.ToString());
        Assert.DoesNotContain("[Exception]", Game.Output.ToString());
        var menu = Object.FindObjectOfType<PanelMenu>();
        Assert.True(menu.gameObject.activeInHierarchy);
        Assert.True(Game.Field<GameObject>(menu, "SelectType").activeSelf);
        Assert.False(Game.Field<GameObject>(menu, "NormalType").activeSelf);
        // A new folder holds nothing to continue, so the Continue button is disabled and its text
        // dimmed to half alpha.
        Assert.False(Game.Field<Button>(menu, "btnNormalContinue").interactable);
        Assert.Equal(0.5f, Game.Field<Text>(menu, "textNormalContinue").color.a);
        Assert.False(Game.Field<GameObject>(SceneLoading.instance, "sceneLoading").activeSelf);
    }

    [Fact]
    public void ModeChoiceShowsThePanelOrThePixelOffer () {
        Game.Boot();
        Assert.Equal("ok", Program.Execute("call PanelMenu.ChooseNormalType"));
        var menu = Object.FindObjectOfType<PanelMenu>();
        Assert.False(Game.Field<GameObject>(menu, "SelectType").activeSelf);
        Assert.True(Game.Field<GameObject>(menu, "NormalType").activeSelf);
        Program.Execute("call PanelMenu.ChoosePixelType");
        // Choosing pixel mode does not set pixelMod; it opens the PixelOffer panel instead.
        Assert.False(Balance.pixelMod);
        Assert.True(Game.Field<GameObject>(menu, "PixelOffer").activeSelf);
    }

    [Fact]
    public void AValueTheHandlerCannotTakeIsABadCommand () {
        Game.Boot();
        Assert.Equal("bad command: call TimerChecker.RemoveTimer 12", Program.Execute("call TimerChecker.RemoveTimer 12"));
        Assert.Equal("bad command: call PanelMenu#x.ChooseNormalType", Program.Execute("call PanelMenu#x.ChooseNormalType"));
    }
}
