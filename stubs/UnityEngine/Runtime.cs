// Stand-in for Unity 4's Time, Application, Screen, Debug, PlayerPrefs and QualitySettings: simulated
// time, the level calls, the 800 x 480 Android phone, the log and the saved preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static double s_time, s_realtime, s_fixedTime, s_delta;
		internal static bool s_inFixed;

		public static float timeScale = 1f;

		public static float fixedDeltaTime = 0.02f;

		public static float time { get { return s_inFixed ? (float)s_fixedTime : (float)s_time; } }

		public static float deltaTime { get { return s_inFixed ? fixedDeltaTime : (float)s_delta; } }

		public static float realtimeSinceStartup { get { return (float)s_realtime; } }

		internal static void Reset()
		{
			s_time = s_realtime = s_fixedTime = s_delta = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}

		/// <summary>One frame of unscaled time: 1 / targetFrameRate, or 1/60 when it is unset.</summary>
		internal static void Advance()
		{
			// Every frame lasts exactly this long, whereas Unity measures deltaTime and
			// realtimeSinceStartup from the wall clock. For example, targetFrameRate 30 with
			// timeScale 0.5 adds 1/30 s of real time and 1/60 s of game time per frame.
			int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
			s_realtime += 1.0 / rate;
			s_delta = timeScale / (double)rate;
			s_time += s_delta;
		}

		internal static bool FixedStepDue()
		{
			if (s_fixedTime + fixedDeltaTime > s_time + 1e-9) return false;
			s_fixedTime += fixedDeltaTime;
			return true;
		}
	}

	public enum RuntimePlatform
	{
		Android = 11
	}

	public enum SystemLanguage
	{
		English = 10
	}

	public static class Application
	{
		internal static int s_loadedLevel;

		public static int targetFrameRate = -1;

		public static int loadedLevel { get { return s_loadedLevel; } }

		/// <summary>
		/// The platform is always Android and the language always English here, whatever the
		/// machine; Unity reports the device's own values.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		internal static void Reset()
		{
			s_loadedLevel = 0;
			targetFrameRate = -1;
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.LevelIndex(name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.\nTo add a level to the build settings use the menu File->Build Settings...");
				return;
			}
			Engine.RequestLoad(index);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation { m_Level = index };
			if (!Engine.HasLevel(index))
			{
				Debug.LogError("Level '" + index + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				op.m_Done = true;
				return op;
			}
			Engine.AddAsyncLoad(op);
			return op;
		}

		public static void Quit()
		{
			Engine.Quit();
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }

		public static int height { get { return 480; } }

		/// <summary>
		/// Setting this only stores the number; Unity applies it to the device's screen dimming.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Engine.Log.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Engine.Log.WriteLine("Error: " + message);
		}

		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	/// <summary>
	/// Kept in the file that PLAYERPREFS_FILE names (default ~/.unity-standin/playerprefs.txt), one
	/// "type key value" line each; written at the end of a frame when changed, on Save and on Quit.
	/// Set* and GetInt take a null key as the empty key, as Unity hands a null string to the player as
	/// an empty one.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static bool s_dirty;

		public static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(path)) return path;
				// On Android, Unity keeps these values in the app's shared preferences rather than
				// in a text file.
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "playerprefs.txt");
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) Reload();
				return s_values;
			}
		}

		internal static void Reload()
		{
			s_values = new Dictionary<string, object>();
			s_dirty = false;
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "int") s_values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "float") s_values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else s_values[key] = value;
			}
		}

		internal static void Flush()
		{
			if (s_dirty) Save();
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string dir = Path.GetDirectoryName(FilePath);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, text.ToString());
			s_dirty = false;
		}

		/// <summary>Every key and its value as stored, for the host's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All
		{
			get { return new SortedDictionary<string, object>(Values, StringComparer.Ordinal); }
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
				}
				else b.Append(s[i]);
			}
			return b.ToString();
		}

		static void Set(string key, object value)
		{
			Values[key ?? string.Empty] = value;
			s_dirty = true;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value ?? string.Empty);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values.TryGetValue(key ?? string.Empty, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) s_dirty = true;
		}
	}
}
