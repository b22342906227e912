// Stands in for Unity's PlayerPrefs: kept in <Application.persistentDataPath>/PlayerPrefs.json, written on
// each change, reloaded when EngineLoop.persistentDataPath changes.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private sealed class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		private static readonly object s_Lock = new object();
		private static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		private static Store s_Store;
		private static string s_Folder;

		private static string FilePath { get { return Path.Combine(s_Folder, "PlayerPrefs.json"); } }

		private static Store Data
		{
			get
			{
				string folder = EngineLoop.persistentDataPath;
				if (s_Store == null || s_Folder != folder)
				{
					s_Folder = folder;
					s_Store = null;
					if (File.Exists(FilePath))
					{
						try { s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), s_Json); }
						catch (JsonException e) { Debug.LogError("PlayerPrefs: unreadable " + FilePath + ": " + e.Message); }
					}
					s_Store = s_Store ?? new Store();
				}
				return s_Store;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			lock (s_Lock) return Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			lock (s_Lock) return Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			lock (s_Lock)
			{
				Remove(key);
				Data.ints[key] = value;
				// Each set rewrites the whole file at once, whereas Unity keeps changes in memory
				// and writes them to disk only on Save or when the application quits.
				Write();
			}
		}

		public static void SetString(string key, string value)
		{
			lock (s_Lock)
			{
				Remove(key);
				Data.strings[key] = value ?? "";
				Write();
			}
		}

		public static void Save()
		{
			lock (s_Lock) Write();
		}

		// Drops what is in memory: read again from the file on the next use.
		internal static void Unload()
		{
			lock (s_Lock) s_Store = null;
		}

		private static void Remove(string key)
		{
			var d = Data;
			d.ints.Remove(key);
			d.strings.Remove(key);
		}

		private static void Write()
		{
			var d = Data;
			Directory.CreateDirectory(s_Folder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(d, s_Json));
		}
	}
}
