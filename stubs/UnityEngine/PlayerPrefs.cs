// Stand-in for UnityEngine.PlayerPrefs (Unity engine): key/value settings kept in a JSON file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Each value is stored as text with a one-letter kind prefix: "i:" int, "f:" float, "s:" string.
		static Dictionary<string, string> s_Values;

		internal static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null) s_Values = ReadFile();
				return s_Values;
			}
		}

		static Dictionary<string, string> ReadFile()
		{
			try
			{
				if (File.Exists(FilePath))
				{
					Dictionary<string, string> read = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
					if (read != null) return read;
				}
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("PlayerPrefs: cannot read " + FilePath + ": " + e.Message);
			}
			return new Dictionary<string, string>();
		}

		static void Set(string key, string stored)
		{
			Values[key] = stored;
			Save();
		}

		static bool TryGet(string key, string kind, out string text)
		{
			string stored;
			if (key != null && Values.TryGetValue(key, out stored) && stored.StartsWith(kind, StringComparison.Ordinal))
			{
				text = stored.Substring(kind.Length);
				return true;
			}
			text = null;
			return false;
		}

		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + (value ?? "")); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string text;
			return TryGet(key, "i:", out text) ? int.Parse(text, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			string text;
			return TryGet(key, "f:", out text) ? float.Parse(text, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			string text;
			return TryGet(key, "s:", out text) ? text : defaultValue;
		}

		public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (key != null && Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		// Writes the values to disk (every Set also saves, so values survive an exit without Save).
		public static void Save()
		{
			try
			{
				File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("PlayerPrefs: cannot write " + FilePath + ": " + e.Message);
			}
		}

		// Forgets every value in memory and deletes the file (EngineLoop.Reset: a fresh install).
		internal static void ResetForFreshInstall()
		{
			try
			{
				if (File.Exists(FilePath)) File.Delete(FilePath);
			}
			catch (IOException)
			{
			}
			// Read again from the file on next use, as a new process does.
			s_Values = null;
		}
	}
}
