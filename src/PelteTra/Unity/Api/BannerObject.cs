/*
 * Holds a banner's token and sprite on top of the BBObject base, and keeps a list of cached banner
 * records in a JSON file under the app's persistent data folder. Every static member of
 * ImageCacheCollection works on the same path, PersistentPath plus the file name.
 * LoadFromPersistentData creates the folder and an empty file when either is missing, so the load
 * that follows has a file to read. Saving and deleting go through JsonPersistentHelper at that
 * same path.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace PelteTra.Unity.Api
{
  public class BannerObject : BBObject
  {
    public string token;
    public Sprite sprite;
    
    public BannerObject()
    {
    }

    public BannerObject(BBObject parent)
      : base(parent)
    {
    }

    /// <summary>
    /// Copies the base fields through the BBObject overload first, then this banner's own two
    /// fields. A null source resets token to an empty string and sprite to null.
    /// </summary>
    public void Set(BannerObject parent)
    {
      this.Set((BBObject) parent);
      if (parent != null)
      {
        this.token = parent.token;
        this.sprite = parent.sprite;
      }
      else
      {
        this.token = string.Empty;
        this.sprite = null;
      }
    }

    public void Loaded(bool status)
    {
    }

    public void Show(bool status)
    {
    }

    public void Click()
    {
      this.LinkToPlatfom();
    }

    public void Close()
    {
    }
  }

    public class ImageCacheCollection
    {
        private const string FILE_NAME = "/cachedBanners.xml";

        [JsonProperty("cached_banners")]
        public List<ImageCacheDataModel> CachedBanners;

        public ImageCacheCollection()
        {
        }

        /// <summary>
        /// Writes a collection whose list is empty but not null, so the file a first load reads
        /// holds an empty list.
        /// </summary>
        private static void CreateEmpty()
        {
            ImageCacheCollection instance = new ImageCacheCollection();
            instance.CachedBanners = new List<ImageCacheDataModel>();
            JsonPersistentHelper.Save<ImageCacheCollection>(ImageCacheCollection.PersistentPathWithFileName, instance, false);
        }

        public static ImageCacheCollection LoadFromPersistentData()
        {
            // The folder has to exist before CreateEmpty can write the file into it.
            DirectoryInfo directoryInfo = new DirectoryInfo(ImageCacheCollection.PersistentPath);
            if (!directoryInfo.Exists)
                directoryInfo.Create();
            if (!new FileInfo(ImageCacheCollection.PersistentPathWithFileName).Exists)
                ImageCacheCollection.CreateEmpty();
            return JsonPersistentHelper.Load<ImageCacheCollection>(ImageCacheCollection.PersistentPathWithFileName, false);
        }

        public static void SaveToPersistentData(ImageCacheCollection collection) => 
            JsonPersistentHelper.Save<ImageCacheCollection>(ImageCacheCollection.PersistentPathWithFileName, collection, false);

        public static void DeleteCurrentCachedBanners() => 
            JsonPersistentHelper.Delete(ImageCacheCollection.PersistentPathWithFileName);

        public static string PersistentPath => Application.persistentDataPath + "/PromoHub/data";

        /// <summary>
        /// Loading, saving and deleting all use this one full path.
        /// </summary>
        public static string PersistentPathWithFileName => ImageCacheCollection.PersistentPath + "/cachedBanners.json";
    }
}
