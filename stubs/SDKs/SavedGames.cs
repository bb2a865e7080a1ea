// Stand-in for the platform's saved-games service (cloud files behind sign-in; not here): the
// "cloud" is the folder cloud/ under Application.persistentDataPath, one file a saved game.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SavedGamesService
{
    public static class SavedGames
    {
        public static string Folder
        {
            get { return Path.Combine(Application.persistentDataPath, "cloud"); }
        }

        /// <summary>
        /// The service's file picker. For a save it offers a new file name; for a load the newest
        /// file it holds, or null when it holds none (nothing chosen).
        /// </summary>
        public static void ShowSelectUI(bool forSave, Action<string> chosen)
        {
            Directory.CreateDirectory(Folder);
            var files = new DirectoryInfo(Folder).GetFiles();
            if (forSave)
            {
                int number = files.Length + 1;
                while (File.Exists(Path.Combine(Folder, "Save" + number))) number++;
                chosen("Save" + number);
                return;
            }
            var newest = files.OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            chosen(newest == null ? null : newest.Name);
        }

        /// <summary>
        /// Reads a saved game's data; null when there is no such file.
        /// </summary>
        public static void ReadData(string name, Action<string> done)
        {
            string path = Path.Combine(Folder, name ?? string.Empty);
            done(string.IsNullOrEmpty(name) || !File.Exists(path) ? null : File.ReadAllText(path));
        }
    }
}
