// Stand-in for UnityEngine's Application (paths and platform facts the host may set; Unity is not here).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

        public static string persistentDataPath { get { return s_PersistentDataPath; } set { s_PersistentDataPath = value; } }
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// Always true here; Unity gives false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static string version { get; set; } = "1.0";
        public static string productName { get; set; } = "Game";

        public static void Quit()
        {
            Debug.Log("Application.Quit()");
            Engine.QuitRequested = true;
        }
        public static void Quit(int exitCode) => Quit();
        /// <summary>
        /// Only logs here; Unity opens the URL with the system handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL(" + url + ")");
    }

    // Unity's numbering; only the members the game names
    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
        Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
        Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25,
        Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33,
        Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, Unknown = 42
    }
}
