/*
 * Stores atomic actions in three slot lists, persisted as JSON through JsonPersistentHelper.
 * Loading creates the directory and an empty three-slot file when they are missing, so the load
 * always has a file to read. Saving first removes every AtomicTime entry, then writes under
 * persistentDataPath/data. Deleting removes that same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [Serializable]
    public class AtomicActionsLog
    {
        [JsonProperty("actions")]
        public List<AtomicAction>[] AtomicActionsSlot;

        /// <summary>
        /// Writes a log holding three empty lists; this fixes the slot count that SaveCurrentLog
        /// later loops over.
        /// </summary>
        private static void NewTestCollections(string path)
        {
            AtomicActionsLog log = new AtomicActionsLog();
            log.AtomicActionsSlot = new List<AtomicAction>[3];
            log.AtomicActionsSlot[0] = new List<AtomicAction>();
            log.AtomicActionsSlot[1] = new List<AtomicAction>();
            log.AtomicActionsSlot[2] = new List<AtomicAction>();
            JsonPersistentHelper.Save(path + "/atomicActionsLog.json", log, false);
        }
        
        public static AtomicActionsLog LoadFromPersistentData(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists) dir.Create();
            FileInfo info = new FileInfo(path + "/atomicActionsLog.json");
            // Creates the file before loading, so a first run reads an empty three-slot log.
            if (!info.Exists) NewTestCollections(path);
            return JsonPersistentHelper.Load<AtomicActionsLog>(path + "/atomicActionsLog.json", false);
        }

        public static void SaveCurrentLog(AtomicActionsLog log)
        {
            // Assumes exactly three slots; a log with fewer would throw, and a fourth slot would
            // not be filtered.
            for (int i = 0; i < 3; i++)
            {
                // ToList copies the matches first, so removing them from the slot does not alter
                // the list while it is being enumerated.
                List<AtomicAction> timeActions = log.AtomicActionsSlot[i].Where(q => q is AtomicTime).ToList();
                foreach (var action in timeActions)
                {
                    // This changes the log passed in, so AtomicTime entries are also gone from the
                    // in-memory log after saving.
                    log.AtomicActionsSlot[i].Remove(action);
                }
            }
            // The path is fixed here, while LoadFromPersistentData takes a directory. The two
            // match only when the caller loads from persistentDataPath/data.
            JsonPersistentHelper.Save(UnityEngine.Application.persistentDataPath + "/data/atomicActionsLog.json", log, false);
        }

        public static void DeleteCurrentLog()
        {
            JsonPersistentHelper.Delete(UnityEngine.Application.persistentDataPath + "/data/atomicActionsLog.json");
        }
    }
}
