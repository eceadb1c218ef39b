// Stands in for Unity's engine API (UnityEngine.PlayerPrefs); not the real engine.
// Kept in the file named by the environment variable GAME_PREFS (default "game.prefs" in the working folder), read on
// first use and written on every change. One entry a line: kind (i, f, s), a tab, the key, a tab, the value, with
// backslash, tab and line breaks escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static string s_path;

		static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_PREFS");
				return string.IsNullOrEmpty(p) ? "game.prefs" : p;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				// a changed GAME_PREFS (another run, another test) reads that file afresh
				if (s_values == null || s_path != FilePath) Load();
				return s_values;
			}
		}

		static void Load()
		{
			s_path = FilePath;
			s_values = new Dictionary<string, object>();
			if (!File.Exists(s_path)) return;
			foreach (string line in File.ReadAllLines(s_path, Encoding.UTF8)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i") {
					int i;
					if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) s_values[key] = i;
				} else if (parts[0] == "f") {
					float f;
					if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) s_values[key] = f;
				} else if (parts[0] == "s") s_values[key] = value;
			}
		}

		public static void Save()
		{
			Dictionary<string, object> values = Values;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> e in values) {
				string kind = e.Value is int ? "i" : (e.Value is float ? "f" : "s");
				string value = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture)
					: Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(s_path, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				} else sb.Append(c);
			}
			return sb.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		/// <summary>
		/// Unlike Unity, which writes prefs to disk only on Save or when the application quits,
		/// every Set, DeleteKey and DeleteAll here rewrites the whole file at once.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
	}
}
