using System;
using System.IO;
using System.Reflection;
using Survival.Save;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the program as `dotnet run --project host` does, in a fresh data folder (or again in the
/// same one), and keeps what the game printed.
/// </summary>
public static class Game {
    public static StringWriter Output;

    public static void Boot (string folder = null) {
        folder = folder ?? NewDataFolder();
        NewRun(folder);
        Program.Start(folder);
    }

    /// <summary>
    /// What a new run of the program starts from: the engine and the game's statics anew.
    /// </summary>
    public static void NewRun (string folder) {
        Engine.Reset();
        Set(typeof(ParseObjects), "_instance", null);
        Set(typeof(SaveController), "_currentSlot", -1);
        Set(typeof(SaveUserData), "_path", Path.GetFullPath(folder) + "/user_data/");
        SceneLoadManager.IsNewGame = false;
        QualityManager.isLow = false;
        SceneLoader.NextScene = "Menu";
        Output = new StringWriter();
        Console.SetOut(Output);
    }

    /// <summary>
    /// A new game from the menu's button, played until the tutorial has started.
    /// </summary>
    public static string NewGame () {
        string folder = NewDataFolder();
        Boot(folder);
        Program.Execute("call PanelMenu.ChooseNormalType");
        Program.Execute("call PanelMenu.CreateNewGame");
        Engine.Run(5);
        return folder;
    }

    public static string NewDataFolder () {
        return Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    }

    public static T Field<T> (object owner, string name) {
        var field = owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        return (T)field.GetValue(owner);
    }

    private static void Set (Type type, string name, object value) {
        type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }
}
