// The host: plays the engine's part for the game's scripts. It loads the scene "Logo", runs the
// boot to the main menu, then reads commands from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns text commands into calls on the game's scripts. Main boots through Start, and Execute
/// sends each line to Call, Show or Set. Those find their component with Find and answer with one
/// string.
/// </summary>
public static class Program {
    public const float BootSeconds = 10f;

    public static int Main (string[] args) {
        string data = "save";
        // The loop stops one before the end, so args[i + 1] always exists. A trailing "--data"
        // with no value is ignored, and the last pair wins: "--data a --data b" gives "b".
        for (int i = 0; i < args.Length - 1; i++)
            if (args[i] == "--data") data = args[i + 1];
        Start(data);
        string line;
        // Reading stops at end of input, on a "quit" line, or once QuitRequested is set after a
        // command; Engine.Quit follows in each case.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
            if (line.Trim() == "quit") break;
            Console.WriteLine(Execute(line));
        }
        Engine.Quit();
        return 0;
    }

    /// <summary>
    /// Sets the data folder, registers the scenes and boots to the main menu.
    /// </summary>
    public static void Start (string dataPath) {
        // The folder is created first and then stored as an absolute path, so the default "save"
        // resolves against the working directory.
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = Path.GetFullPath(dataPath);
        // Registration comes before the load, so the scene "Logo" has its builder from the table.
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        Engine.Run(BootSeconds);
    }

    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public static string Execute (string line) {
        // Only spaces separate words; empty entries are dropped, so "wait  2" still gives two
        // words.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try {
            switch (words[0]) {
                case "wait":
                    // A missing word throws IndexOutOfRangeException, and text that doesn't parse
                    // throws FormatException; the filter below turns both into "bad command".
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return "ok";
                case "call":
                    return Call(words[1], words.Skip(2).ToArray());
                case "show":
                    return Show(words[1]);
                case "set":
                    return Set(words[1], words[2]);
                default:
                    return "unknown command: " + words[0];
            }
        } catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException) {
            return "bad command: " + line;
        }
    }

    private static string Call (string target, string[] args) {
        // The last dot splits the text, so a full type name may hold dots: "A.B.Open" targets
        // component "A.B" and method "Open".
        int dot = target.LastIndexOf('.');
        if (dot < 0) return "bad target: " + target;
        var component = Find(target.Substring(0, dot), true);
        if (component == null) return "no active " + target.Substring(0, dot);
        string name = target.Substring(dot + 1);
        // Methods match on name and argument count only, and the first match wins. Interface
        // methods are added, so explicitly implemented handlers can be called too.
        var method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Concat(component.GetType().GetInterfaces().SelectMany(i => i.GetMethods()))
            .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
        if (method == null) return "no method " + target + " with " + args.Length + " arguments";
        var parameters = method.GetParameters();
        var values = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
            values[i] = Convert(args[i], parameters[i].ParameterType);
        try {
            method.Invoke(component, values);
        } catch (TargetInvocationException e) {
            Debug.LogException(e.InnerException);
        }
        Engine.Frame();
        return "ok";
    }

    /// <summary>
    /// What a drag of a slider or a tap on a toggle does: the widget in that field of the live,
    /// active component takes the value and its listeners run; then one frame.
    /// </summary>
    private static string Set (string target, string value) {
        int dot = target.LastIndexOf('.');
        // Without a dot, or without a live active component or that field, null reaches the
        // switch, which answers "no slider or toggle".
        var component = dot < 0 ? null : Find(target.Substring(0, dot), true);
        var field = component?.GetType().GetField(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        switch (field?.GetValue(component)) {
            case Slider slider:
                // Setting value or isOn through the property runs the onValueChanged listeners,
                // but only when the value actually changes.
                slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                break;
            case Toggle toggle:
                toggle.isOn = bool.Parse(value);
                break;
            default:
                return "no slider or toggle " + target;
        }
        Engine.Frame();
        return "ok";
    }

    private static object Convert (string value, Type type) {
        // Enum values may be given by name, which is case-sensitive, or as a number.
        if (type.IsEnum) return Enum.Parse(type, value);
        if (type == typeof(string)) return value;
        if (type == typeof(UnityEngine.EventSystems.PointerEventData)) {
            // Pointer data is written "x,y", so "100,200" gives position (100, 200). A missing y
            // throws IndexOutOfRangeException.
            var xy = value.Split(',');
            return new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)) };
        }
        // Every other type goes through ChangeType with invariant culture, so "1.5" becomes a
        // float.
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The screen of a component as text: its active state and each UI or GameObject field.
    /// </summary>
    private static string Show (string typeName) {
        // Show also finds inactive components; Find lists the active ones first.
        var component = Find(typeName, false);
        if (component == null) return "no " + typeName;
        var text = new StringBuilder();
        text.Append(typeName).Append(" active=").Append(Active(component)).AppendLine();
        var fields = component.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var field in fields) {
            // Fields declared by UnityEngine's own classes are skipped, leaving the game script's
            // fields.
            if (field.DeclaringType.Assembly == typeof(Component).Assembly) continue;
            var value = field.GetValue(component);
            // Describe gives null for non-engine values and plain engine components, so such
            // fields print no line of their own. Arrays of engine objects then list each element,
            // with "?" for those.
            string state = Describe(value as UnityEngine.Object);
            if (state != null) text.Append("  ").Append(field.Name).Append(": ").Append(state).AppendLine();
            if (value is UnityEngine.Object[] list)
                for (int i = 0; i < list.Length; i++)
                    text.Append("  ").Append(field.Name).Append('[').Append(i).Append("]: ").Append(Describe(list[i]) ?? "?").AppendLine();
        }
        return text.ToString().TrimEnd();
    }

    private static string Describe (UnityEngine.Object value) {
        // Unity's bool test is false for destroyed objects, so those print "null".
        if (value is GameObject go) return go ? "active=" + go.activeInHierarchy : "null";
        if (!(value is Component c)) return null;
        if (!c) return "null";
        var parts = new StringBuilder("active=" + c.gameObject.activeInHierarchy);
        if (c is Text t) parts.Append(" text=\"").Append(t.text).Append("\" alpha=").Append(t.color.a.ToString(CultureInfo.InvariantCulture));
        else if (c is Image i) {
            parts.Append(" sprite=").Append(i.sprite ? i.sprite.name : "none");
            // Fill is shown only below 1, with "0.##": 0.333 prints "0.33".
            if (i.fillAmount < 1f) parts.Append(" fill=").Append(i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        }
        else if (c is RectTransform r) {
            parts.Append(" pos=").Append(r.anchoredPosition.x.ToString("0.##", CultureInfo.InvariantCulture)).Append(',').Append(r.anchoredPosition.y.ToString("0.##", CultureInfo.InvariantCulture));
            // Scale is shown only when x differs from 1; y and z are not checked.
            if (r.localScale.x != 1f) parts.Append(" scale=").Append(r.localScale.x.ToString("0.##", CultureInfo.InvariantCulture));
        }
        else if (c is Selectable s) {
            parts.Append(" interactable=").Append(s.interactable);
            if (s is Toggle tg) parts.Append(" isOn=").Append(tg.isOn);
            if (s is Slider sl) parts.Append(" value=").Append(sl.value.ToString(CultureInfo.InvariantCulture));
        } else if (c.GetType().Assembly == typeof(Component).Assembly) return null;
        return parts.ToString();
    }

    private static bool Active (Component c) {
        // A Behaviour must also be enabled; any other component needs only an active hierarchy.
        return c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
    }

    // The n-th live component of that type (by simple or full name, "Type#n" from 1, "Type" the
    // first), the active ones first.
    private static Component Find (string typeName, bool activeOnly) {
        var name = typeName.Split('#');
        // "Type#2" gives n = 2, and no '#' gives 1. "#0" asks for index -1, which gives null.
        int n = name.Length > 1 ? int.Parse(name[1], CultureInfo.InvariantCulture) : 1;
        return Engine.LiveObjects.OfType<Component>()
            .Where(c => c && (c.GetType().Name == name[0] || c.GetType().FullName == name[0]) && (!activeOnly || Active(c)))
            .OrderBy(c => !Active(c))
            .ElementAtOrDefault(n - 1);
    }
}
