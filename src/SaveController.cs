using System;
using UnityEngine;

/// <summary>
/// Save slots: slot 0 holds the normal-mode game (folder data), slot 1 the pixel-mode game
/// (folder data-Low). A slot counts as saved once its statistics file exists. No cloud storage
/// is reachable: cloud calls answer with nothing.
/// </summary>
public static class SaveController
{
    public const int NORMAL_SLOT = 0;
    public const int PIXEL_SLOT = 1;

    /// <summary>
    /// The slot being played; -1 while none is chosen.
    /// </summary>
    public static int CurrentSlot = -1;

    /// <summary>
    /// NORMAL_SLOT if it holds a save, else -1.
    /// </summary>
    public static int CurrentNormalSlot
    {
        get { return HasSave(NORMAL_SLOT) ? NORMAL_SLOT : -1; }
    }

    /// <summary>
    /// PIXEL_SLOT if it holds a save, else -1.
    /// </summary>
    public static int CurrentPixelSlot
    {
        get { return HasSave(PIXEL_SLOT) ? PIXEL_SLOT : -1; }
    }

    private static string SlotFolder(int slot)
    {
        return slot == PIXEL_SLOT ? "data-Low" : "data";
    }

    private static bool HasSave(int slot)
    {
        string path;
        return JsonPersistentHelper.CheckCurrentAndOld(SlotFolder(slot) + "/statistics", out path);
    }

    /// <summary>
    /// Reads what the slot list shows of a slot (its statistics); null when the slot is empty.
    /// </summary>
    public static void LoadFromDisk(int slot, out SaveLoad data)
    {
        data = null;
        string path;
        if (slot < 0 || !JsonPersistentHelper.CheckCurrentAndOld(SlotFolder(slot) + "/statistics", out path))
            return;
        data = new SaveLoad();
        data.playerStatistic = JsonPersistentHelper.Load<SavePlayerStatistic>(path);
    }

    /// <summary>
    /// The cloud file linked to the slot, or empty.
    /// </summary>
    public static string GetCloudFileName(int slot)
    {
        return PlayerPrefs.GetString("CloudFileName" + slot, string.Empty);
    }

    public static void SetCloudFileName(int slot, string fileName)
    {
        PlayerPrefs.SetString("CloudFileName" + slot, fileName ?? string.Empty);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// No cloud picker is available, so the choice is null (cancelled).
    /// </summary>
    public static void SelectSlotToSave(Action<string> callback)
    {
        Debug.Log("Cloud saves are not available");
        if (callback != null)
            callback(null);
    }

    public static void SelectSlotToLoad(Action<string> callback)
    {
        Debug.Log("Cloud saves are not available");
        if (callback != null)
            callback(null);
    }

    /// <summary>
    /// No cloud storage is reachable: the data callback gets null and the URL callback nothing.
    /// </summary>
    public static void LoadFromCloud(int slot, Action<SaveLoad> onData, Action<string> onUrl)
    {
        Debug.Log("Cloud saves are not available");
        if (onData != null)
            onData(null);
    }
}
