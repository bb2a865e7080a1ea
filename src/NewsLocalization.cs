using System.Collections.Generic;

/// <summary>
/// Cache of the news texts in the current language: each key is looked up once, until the
/// language changes.
/// </summary>
public static class NewsLocalization
{
    private static readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

    /// <summary>
    /// The text of a news key (a plain text shows as it is).
    /// </summary>
    public static string GetText(string key)
    {
        string text;
        if (!_texts.TryGetValue(key, out text))
        {
            text = Localization.GetText(key);
            _texts[key] = text;
        }
        return text;
    }

    public static void Clear()
    {
        _texts.Clear();
    }
}
