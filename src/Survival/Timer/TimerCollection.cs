/*
 * Stores per-slot timer lists and game-start Guids as a single timers.json, written with
 * JsonPersistentHelper's third argument false and without the current/old check the save classes
 * use. Loading takes a folder, creates it, writes an empty collection when timers.json is missing,
 * and then loads the file. SaveTimers and DeleteCurrentTimers use the fixed data/timers.json path
 * instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Timer
{
    public class TimerCollection
    {
        [JsonProperty("collection")] public List<TimerDataModel>[] Timers;

        [JsonProperty("game_start_timers")] public Guid[] GamestartTimers;

        private static void NewTestCollections(string path)
        {
            TimerCollection collections = new TimerCollection();

            // The seed leaves both arrays null; TimerChecker fills them with three slots when it
            // loads.
            JsonPersistentHelper.Save(path + "/timers.json", collections, false);
        }

        public static TimerCollection LoadFromPersistentData(string path)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();

            var file = new FileInfo(path + "/timers.json");
            if (!file.Exists)
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<TimerCollection>(path + "/timers.json", false);
        }


        public static void SaveTimers(TimerCollection timers)
        {
            JsonPersistentHelper.Save(Application.persistentDataPath + "/data/timers.json", timers, false);
        }

        public static void DeleteCurrentTimers()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/timers.json");
        }
    }
    public class TimerDataModel
    {
        [JsonProperty("start_time")]
        public DateTime StartTime;

        [JsonProperty("ticks")]
        public float Ticks;

        [JsonProperty("guid")]
        public Guid Guid;
    }
}
