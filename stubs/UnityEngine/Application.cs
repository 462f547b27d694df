// Stand-in for the Unity engine's Application, PlayerPrefs, Resources and TextAsset (not the real engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		internal static string s_LoadedLevelName = "";
		static string s_DataPath;
		static NetworkReachability? s_Reachability;

		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static NetworkReachability internetReachability
		{
			get { return s_Reachability ?? (Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork); }
			set { s_Reachability = value; }
		}
		public static string persistentDataPath
		{
			get
			{
				return s_DataPath ?? (s_DataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".autoracing"));
			}
			// This property can be set here, unlike Unity's read-only one; PlayerPrefs then
			// reloads from the new folder's file.
			set { s_DataPath = value; }
		}

		public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index) ?? index.ToString(), null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(name, op);
			return op;
		}
		public static void Quit() { Engine.QuitRequested = true; }
		internal static void Reset() { s_LoadedLevelName = ""; s_Reachability = null; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_Values;
		static string s_File;

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
				if (s_Values == null || s_File != file)
				{
					s_File = file;
					s_Values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
				}
				return s_Values;
			}
		}
		/// <summary>
		/// Writes the whole file on every Set; Unity keeps changes in memory until PlayerPrefs.Save
		/// or the application quits.
		/// </summary>
		static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
		static bool Get(string key, JsonValueKind kind, out JsonElement e) { return Values.TryGetValue(key, out e) && e.ValueKind == kind; }

		public static void SetInt(string key, int value) { Set(key, new object[] { "i", value }); }
		public static void SetString(string key, string value) { Set(key, new object[] { "s", value }); }
		public static int GetInt(string key, int defaultValue = 0) { JsonElement e; return Get(key, JsonValueKind.Array, out e) && e[0].GetString() == "i" ? e[1].GetInt32() : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { JsonElement e; return Get(key, JsonValueKind.Array, out e) && e[0].GetString() == "s" ? e[1].GetString() : defaultValue; }
		static void Save()
		{
			Dictionary<string, JsonElement> values = Values;
			Directory.CreateDirectory(Path.GetDirectoryName(s_File));
			File.WriteAllText(s_File, JsonSerializer.Serialize(values));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		internal TextAsset(string name, string text) { m_Name = name; this.text = text; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab = Engine.Prefab(path);
			if (prefab != null) return prefab;
			// Apart from prefabs, loads only .txt files from a Resources folder beside the
			// program; Unity's Resources.Load also finds other asset types.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(Path.GetFileName(path), File.ReadAllText(file)) : null;
		}
	}
}
