// Stand-in for PreviewLabs.PlayerPrefs: a key/value store kept in one text file, playerprefs.txt in GAME_DATA_DIR (else the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> _prefs;
		private static Dictionary<string, string> prefs { get { return _prefs ?? (_prefs = Load()); } }

		private static string folder {
			get {
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				return string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : dir;
			}
		}
		private static string path { get { return Path.Combine(folder, "playerprefs.txt"); } }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string s;
			return prefs.TryGetValue(key, out s) ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string s;
			return prefs.TryGetValue(key, out s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string s;
			return prefs.TryGetValue(key, out s) ? s : defaultValue;
		}
		public static bool GetBool(string key, bool defaultValue = false)
		{
			string s;
			return prefs.TryGetValue(key, out s) ? bool.Parse(s) : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { prefs[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetBool(string key, bool value) { prefs[key] = value.ToString(); }

		public static void DeleteAll() { prefs.Clear(); }

		// writes the store to the file
		public static void Flush()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> p in prefs)
				sb.Append(p.Key).Append('\t').Append(p.Value).Append('\n');
			Directory.CreateDirectory(folder);
			File.WriteAllText(path, sb.ToString());
		}

		// drops the copy in memory: the next use reads the file again
		public static void Reload() { _prefs = null; }

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if (!File.Exists(path)) return d;
			foreach (string line in File.ReadAllLines(path)) {
				int tab = line.IndexOf('\t');
				if (tab >= 0) d[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
			return d;
		}
	}
}
