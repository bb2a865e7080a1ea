using System.Collections.Generic;

/// <summary>
/// Cache of the pet names in the current language, by template name, until the language changes.
/// </summary>
public static class DinoBase
{
    private static readonly Dictionary<string, string> _names = new Dictionary<string, string>();

    public static string GetName(NPCTemplate npc)
    {
        string text;
        if (!_names.TryGetValue(npc.name, out text))
        {
            text = npc.GetNameLocalization();
            _names[npc.name] = text;
        }
        return text;
    }

    public static void Clear()
    {
        _names.Clear();
    }
}
