using System;
using Newtonsoft.Json;
using SavedGamesService;
using UnityEngine;

/// <summary>
/// Save slots: slot 0 holds the normal-mode game (folder data), slot 1 the pixel-mode game
/// (folder data-Low). A slot counts as saved once its statistics file exists. A slot may be linked
/// to a file of the platform's saved-games service (the cloud).
/// </summary>
public static class SaveController
{
    public const int NORMAL_SLOT = 0;
    public const int PIXEL_SLOT = 1;

    private static int _currentSlot = -1;

    /// <summary>
    /// The slot being played. Until a slot is chosen, the saved slot of the current mode (so
    /// Continue loads it), -1 when that mode has no save.
    /// </summary>
    public static int CurrentSlot
    {
        get { return _currentSlot != -1 ? _currentSlot : (QualityManager.isLow ? CurrentPixelSlot : CurrentNormalSlot); }
        set { _currentSlot = value; }
    }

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
        string path = Application.persistentDataPath + "/" + SlotFolder(slot) + "/statistics";
        return JsonPersistentHelper.CheckData(path + ".json", true) || JsonPersistentHelper.CheckData(path + "Old.json", true);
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
    /// The cloud's picker offers a file name to save to; null when nothing is chosen.
    /// </summary>
    public static void SelectSlotToSave(Action<string> callback)
    {
        SavedGames.ShowSelectUI(true, callback);
    }

    public static void SelectSlotToLoad(Action<string> callback)
    {
        SavedGames.ShowSelectUI(false, callback);
    }

    /// <summary>
    /// Reads the cloud file linked to the slot; the data callback gets null when there is none.
    /// The service keeps no cover image, so the URL callback is not called.
    /// </summary>
    public static void LoadFromCloud(int slot, Action<SaveLoad> onData, Action<string> onUrl)
    {
        SavedGames.ReadData(GetCloudFileName(slot), text =>
        {
            SaveLoad data = text == null ? null : JsonConvert.DeserializeObject<SaveLoad>(text);
            // The file holds SaveLoad's own counters, not the statistic object.
            if (data != null)
                data.playerStatistic = null;
            onData(data);
        });
    }
}
