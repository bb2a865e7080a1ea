using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Default values of the game, read from the text asset "data/default_value". Keys are the field
/// names.
/// </summary>
public class DefaultCollection
{
    /// <summary>
    /// Autosave period in minutes; must be above 0.
    /// </summary>
    public float SAVE_INTERVAL;

    public float DEFAULT_HP;
    public float DEFAULT_FOOD;
    public float DEFAULT_OXYGEN;
    public float DEFAULT_ATTACK;
    public float DEFAULT_ATTACK_SPEED;
    public float DEFAULT_ATTACK_RANGE;
    public float DEFAULT_DEFENSE;

    /// <summary>
    /// Durability factors for item types in the armor and weapon lists of the catalogue.
    /// </summary>
    public float ArmorK;
    public float WeaponK;

    /// <summary>
    /// No-ads offer timers, in seconds.
    /// </summary>
    public float ADS_TIMER;
    public float ADS_TIMER_SHOW;

    public static DefaultCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<DefaultCollection>(file.text);
    }
}
