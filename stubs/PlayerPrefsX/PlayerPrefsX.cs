// Stand-in for the PlayerPrefsX helper script (not here): PlayerPrefs for types PlayerPrefs lacks.
// Only the long accessors are called; a long is kept as its decimal string.
using System.Globalization;

public static class PlayerPrefsX
{
    public static long GetLong(string key, long defaultValue)
    {
        long value;
        string text = UnityEngine.PlayerPrefs.GetString(key, null);
        if (text != null && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            return value;
        return defaultValue;
    }

    public static void SetLong(string key, long value)
    {
        UnityEngine.PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }
}
