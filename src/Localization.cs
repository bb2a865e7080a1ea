using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key in the current language. The table is the CSV text asset data/localization:
/// the first row names the languages ("key", "EN", "RU", ...), each further row holds one key
/// and its texts. A key missing from the table is shown as the key itself.
/// </summary>
public class Localization
{
    private const string TABLE_PATH = "data/localization";
    private const string DEFAULT_LANG = "EN";

    private static Localization _instance;

    public static Localization instance
    {
        get
        {
            if (_instance == null)
                _instance = new Localization();
            return _instance;
        }
    }

    /// <summary>
    /// The current language; its name is also the name of its flag sprite.
    /// </summary>
    public string Lang { get; private set; }

    // language -> key -> text
    private Dictionary<string, Dictionary<string, string>> _table;

    private Localization()
    {
        Lang = DEFAULT_LANG;
    }

    private void LoadTable()
    {
        _table = new Dictionary<string, Dictionary<string, string>>();
        TextAsset asset = Resources.Load<TextAsset>(TABLE_PATH);
        if (asset == null)
        {
            Debug.LogError("Localization table not found: " + TABLE_PATH);
            return;
        }
        string[,] grid = CSVReader.SplitCsvGrid(asset.text);
        int columns = grid.GetLength(0);
        int rows = grid.GetLength(1);
        for (int x = 1; x < columns; x++)
        {
            string lang = grid[x, 0];
            if (string.IsNullOrEmpty(lang))
                continue;
            lang = lang.Trim();
            Dictionary<string, string> texts = new Dictionary<string, string>();
            for (int y = 1; y < rows; y++)
            {
                string key = grid[0, y];
                string text = grid[x, y];
                if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(text))
                    continue;
                texts[key.Trim()] = text;
            }
            _table[lang] = texts;
        }
    }

    /// <summary>
    /// Switches the language; with notify set, EventSetLang tells the shown texts to refresh.
    /// </summary>
    public void SetLanguage(string lang, bool notify)
    {
        if (_table == null)
            LoadTable();
        if (string.IsNullOrEmpty(lang))
            lang = DEFAULT_LANG;
        if (!_table.ContainsKey(lang))
            Debug.LogWarning("Localization has no language " + lang);
        Lang = lang;
        if (notify)
            Events.instance.Raise(new EventSetLang());
    }

    /// <summary>
    /// The text in the current language, else the English one, else the key itself.
    /// </summary>
    public string getTextByKey(string key)
    {
        if (key == null)
            return string.Empty;
        if (_table == null)
            LoadTable();
        Dictionary<string, string> texts;
        string text;
        if (_table.TryGetValue(Lang, out texts) && texts.TryGetValue(key, out text))
            return text;
        if (_table.TryGetValue(DEFAULT_LANG, out texts) && texts.TryGetValue(key, out text))
            return text;
        return key;
    }

    public static string GetText(string key)
    {
        return instance.getTextByKey(key);
    }
}
