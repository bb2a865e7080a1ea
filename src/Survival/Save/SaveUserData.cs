/*
 * Keeps per-user data, the A/B test group, in user_data/user_data JSON, a folder that does not
 * depend on the quality prefix. The group is chosen and reported to MyAnalytics only when no
 * current or old file exists, so the choice is made when the file is created and later loads read
 * it back.
 */
using System;
using System.IO;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    public class SaveUserData
    {
        [JsonProperty("ABVersion")] public ABTestVersion AbTest;

        /// <summary>
        /// Evaluated once at type initialisation and used only to create the folder; the file check
        /// uses the relative name instead.
        /// </summary>
        private static string _path = Application.persistentDataPath + "/user_data/";

        public static void NewTestCollections(string path)
        {
            SaveUserData collections = new SaveUserData();
            if (BuildSettings.Market == TargetMarket.IOS)
            {
                collections.AbTest = ABTestVersion.IOS;
            }
            else
            {
                // Random.Range with int bounds excludes the maximum, so non-iOS markets get
                // ABTestVersion 0 or 1 with equal odds.
                collections.AbTest = (ABTestVersion) UnityEngine.Random.Range(0, 2);
            }

            MyAnalytics.PlayerEnter(collections.AbTest);

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveUserData LoadFromPersistentData()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(_path);

            if (!dirInfo.Exists)
                dirInfo.Create();


            string path;
            if (!JsonPersistentHelper.CheckCurrentAndOld("user_data/user_data", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveUserData>(path);
        }

        public static void SaveCurrentUserData(SaveUserData userData)
        {
            JsonPersistentHelper.SaveWithBackup(userData, "user_data/user_data");
        }

        public static void DeleteUserData()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/user_data/user_data.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/user_data/user_dataOld.json");
        }
    }
}
