using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the program as `dotnet run --project host` does, in a fresh data folder, and keeps
/// what the game printed.
/// </summary>
public static class Game {
    public static StringWriter Output;

    public static void Boot (string folder = null) {
        Engine.Reset();
        Output = new StringWriter();
        Console.SetOut(Output);
        Program.Start(folder ?? NewDataFolder());
    }

    public static string NewDataFolder () {
        return Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    }

    public static T Field<T> (object owner, string name) {
        var field = owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        return (T)field.GetValue(owner);
    }
}
