/*
 * Reads and writes objects as JSON files, optionally passed through LoadSaveHelper's encryption,
 * with type names kept for derived types. A load that finds no file builds a default instance and
 * writes it first. SaveWithBackup writes to a temp file on a worker thread and checks it with
 * CheckData. Only then does the temp file replace the current save, whose old contents move to an
 * Old copy. CheckCurrentAndOld later picks whichever of the two still parses.
 */
using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json;
using Survival;
using UnityEngine;

public class JsonPersistentHelper
{
	/// <summary>
	/// Auto writes a $type entry only where an object's runtime type differs from its declared
	/// type, so derived types inside saved data load back as themselves.
	/// </summary>
	private static JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
	{
		TypeNameHandling = TypeNameHandling.Auto
	};

	/// <summary>
	/// Taken around both the temp-file write and the rotation in MoveTempSave, so each of those
	/// steps runs alone among backup saves.
	/// </summary>
	private static object _lock  = new object();

	public static void Save<T>(string path, T data, bool encrypt = true)
	{
		string contents = string.Empty;
		if (encrypt)
		{
			contents = LoadSaveHelper.EncryptData(JsonConvert.SerializeObject(data, jsonSerializerSettings));
		}
		else
		{
			contents = JsonConvert.SerializeObject(data, jsonSerializerSettings);
		}
		File.WriteAllText(path, contents);
	}

	public static void Save<T>(string path, string name, T data, bool encrypt)
	{
		string filePath = path + "/" + name + ".json";
		// File.WriteAllText does not create folders, so the directory is made first.
		DirectoryInfo directoryInfo = new DirectoryInfo(path);
		if (!directoryInfo.Exists)
		{
			directoryInfo.Create();
		}
		JsonPersistentHelper.Save(filePath, data, encrypt);
	}

	public static T Load<T>(string path, bool encrypt = true)
	{
		FileInfo fileInfo = new FileInfo(path);
		// A missing file is not an error: a default T is built and written, so the next load reads
		// it from disk.
		if (!fileInfo.Exists)
		{
			T val = Activator.CreateInstance<T>();
			JsonPersistentHelper.Save<T>(path, val, encrypt);
			return val;
		}
		string contents = string.Empty;
		if (encrypt)
		{
			contents = LoadSaveHelper.DecryptData(File.ReadAllText(path));
		}
		else
		{
			contents = File.ReadAllText(path);
		}
		return JsonConvert.DeserializeObject<T>(contents, jsonSerializerSettings);
	}

	public static T Load<T>(string path, string name, bool encrypt = true)
	{
		string filePath = path + "/" + name + ".json";
		DirectoryInfo directoryInfo = new DirectoryInfo(path);
		if (!directoryInfo.Exists)
		{
			directoryInfo.Create();
		}
		FileInfo fileInfo = new FileInfo(filePath);
		if (!fileInfo.Exists)
		{
			T val = Activator.CreateInstance<T>();
			JsonPersistentHelper.Save<T>(filePath, val, encrypt);
			return val;
		}
		string contents = string.Empty;
		if (encrypt)
		{
			contents = LoadSaveHelper.DecryptData(File.ReadAllText(filePath));
		}
		else
		{
			contents = File.ReadAllText(filePath);
		}
		return JsonConvert.DeserializeObject<T>(contents, jsonSerializerSettings);
	}

	public static void Delete(string path)
	{
		FileInfo fileInfo = new FileInfo(path);
		if (fileInfo.Exists)
		{
			fileInfo.Delete();
		}
	}

	public static void SaveWithBackup<T>(T dataObj, string path, bool encrypt = true) where T : class, new()
	{
		// For path "player" these become "<persistentDataPath>/playerTemp.json", "playerOld.json"
		// and "player.json" in the same folder.
		string tempSavePath = $"{Application.persistentDataPath}/{path}Temp.json";
		string pathOldData = $"{Application.persistentDataPath}/{path}Old.json";
		path = $"{Application.persistentDataPath}/{path}.json";
		ThreadStart start = delegate
		{
			lock (_lock)
			{
				JsonPersistentHelper.Save<T>(tempSavePath, dataObj, encrypt);
			}
		};
		// Combining the delegates runs the write and then the rotation, in that order, on the same
		// thread.
		start = (ThreadStart)Delegate.Combine(start, (ThreadStart)delegate
		{
			JsonPersistentHelper.MoveTempSave(tempSavePath, path, pathOldData, encrypt);
		});
		Thread thread = new Thread(start);
		thread.IsBackground = true;
		thread.Start();
		// Frames here take no real time, so the game would go on (and read the file back, or quit)
		// before the write is done: the save completes before the game goes on, as it does in
		// Unity's real-time frames.
		thread.Join();
	}

	private static void MoveTempSave(string tempSavePath, string pathData, string pathOldData, bool encrypt)
	{
		lock (_lock)
		{
			// A temp file replaces the current save only if it reads back as valid JSON. The
			// current file is first moved to the Old name, so one earlier save survives.
			if (JsonPersistentHelper.CheckData(tempSavePath, encrypt))
			{
				if (File.Exists(pathData))
				{
					File.Delete(pathOldData);
					File.Move(pathData, pathOldData);
				}
				File.Delete(pathData);
				File.Move(tempSavePath, pathData);
			}
			else
			{
				// A bad temp file is discarded, and the existing save and Old copy stay untouched.
				File.Delete(tempSavePath);
			}
		}
	}

	public static bool CheckData(string path, bool encrypt)
	{
		// Returns false for a missing, unreadable, undecryptable, empty or unparsable file, since
		// any exception is caught.
		try
		{
			if (encrypt)
			{
				string decryptedJson = LoadSaveHelper.DecryptData(File.ReadAllText(path));
				object decryptedData = null;
				if (decryptedJson != null && decryptedJson != string.Empty)
				{
					decryptedData = JsonConvert.DeserializeObject(decryptedJson, jsonSerializerSettings);
				}
				return decryptedData != null;
			}
			string json = File.ReadAllText(path);
			object data = null;
			if (json != null && json != string.Empty)
			{
				data = JsonConvert.DeserializeObject(json, jsonSerializerSettings);
			}
			return data != null;
		}
		catch
		{
			return false;
		}
	}

	public static bool CheckCurrentAndOld(string path, out string actualPath, bool encrypt = true)
	{
		string oldPath = $"{Application.persistentDataPath}/{path}Old.json";
		path = string.Format("{0}/{1}.json", Application.persistentDataPath, path, SaveController.CurrentSlot);
		FileInfo fileInfo = new FileInfo(path);
		actualPath = path;
		// Falls back to the Old copy only when the current file is missing or fails CheckData;
		// actualPath tells the caller which one to load.
		if (!fileInfo.Exists || !JsonPersistentHelper.CheckData(path, encrypt))
		{
			fileInfo = new FileInfo(oldPath);
			if (!fileInfo.Exists || !JsonPersistentHelper.CheckData(oldPath, encrypt))
			{
				return false;
			}
			actualPath = oldPath;
		}
		return true;
	}
}
