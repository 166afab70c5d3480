// Stand-in for Unity's PlayerPrefs and SystemInfo. Prefs live in a text file (one "type<TAB>key<TAB>value" line per
// key, tab/newline/backslash escaped) whose path is a setting: PlayerPrefs.FilePath (env UNITY_PLAYERPREFS, else
// ./playerprefs.txt). Loaded on first use, written whole on every change. Host API: PlayerPrefs.Use(path).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static partial class PlayerPrefs
	{
		static readonly object gate = new object();
		static Dictionary<string, KeyValuePair<string, string>> prefs;	// key -> (type, value)
		static string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");

		public static string FilePath
		{
			get { return string.IsNullOrEmpty(path) ? "playerprefs.txt" : path; }
			set { lock (gate) { path = value; prefs = null; } }
		}

		/// <summary>Host: switch to another prefs file (read on next use).</summary>
		public static void Use(string filePath) { FilePath = filePath; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "int");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "float");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

		static string Get(string key, string type)
		{
			lock (gate)
			{
				KeyValuePair<string, string> e;
				return Load().TryGetValue(key, out e) && e.Key == type ? e.Value : null;
			}
		}

		static void Set(string key, string type, string value)
		{
			lock (gate)
			{
				Load()[key] = new KeyValuePair<string, string>(type, value);
				Write();
			}
		}

		static Dictionary<string, KeyValuePair<string, string>> Load()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, KeyValuePair<string, string>>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
				{
					string[] f = line.Split('\t');
					if (f.Length == 3) prefs[Unescape(f[1])] = new KeyValuePair<string, string>(f[0], Unescape(f[2]));
				}
			return prefs;
		}

		static void Write()
		{
			var sb = new StringBuilder();
			foreach (var e in prefs) sb.Append(e.Value.Key).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(e.Value.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0) return s;
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public static partial class SystemInfo
	{
		const string IdKey = "__SystemInfo.deviceUniqueIdentifier";

		/// <summary>env UNITY_DEVICE_ID if set; else a GUID made once and kept in the PlayerPrefs file.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				// The id lives in the current prefs file, so switching to a new file without
				// UNITY_DEVICE_ID set gives a new GUID. In Unity the identifier comes from the
				// device and does not change with its prefs.
				id = PlayerPrefs.GetString(IdKey);
				if (id.Length == 0) { id = Guid.NewGuid().ToString("N"); PlayerPrefs.SetString(IdKey, id); }
				return id;
			}
		}
	}
}
