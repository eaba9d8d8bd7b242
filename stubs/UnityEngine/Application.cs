// Stand-in for the Unity engine: application, screen, time, saved preferences, resources, logging, social.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork, ReachableViaLocalAreaNetwork = ReachableViaWiFiNetwork }

	public static class iPhoneSettings
	{
		public static iPhoneNetworkReachability internetReachability { get { return EngineHost.s_Reachability; } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return EngineHost.s_DeviceId; } }
	}

	public static class Application
	{
		internal static int s_LoadedLevel = -1;
		internal static string s_LoadedLevelName = "";
		internal static RuntimePlatform s_Platform = RuntimePlatform.Android;

		public static RuntimePlatform platform { get { return s_Platform; } }
		public static int loadedLevel { get { return s_LoadedLevel; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		/// The folder named by PERSISTENT_DATA_PATH, else ./data; created if missing.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Directory.GetCurrentDirectory(), "data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(int index) { World.LoadLevel(index); }
		public static void LoadLevel(string name) { World.LoadLevel(name); }

		public static void OpenURL(string url)
		{
			EngineHost.s_OpenedURLs.Add(url);
			Console.WriteLine("[OpenURL] " + url);
		}
	}

	public struct Resolution
	{
		public int height;
	}

	public static class Screen
	{
		internal static int s_Width = 1024;
		internal static int s_Height = 768;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }

		public static Resolution currentResolution
		{
			get
			{
				Resolution r;
				r.height = s_Height;
				return r;
			}
		}
	}

	/// One frame is 1/30 s; scaled times follow timeScale.
	public static class Time
	{
		internal const float c_Frame = 1f / 30f;
		static float s_TimeScale = 1f;
		static float s_DeltaTime;
		static float s_Time;
		static float s_LevelStart;
		static float s_Realtime;

		internal static void Reset()
		{
			s_TimeScale = 1f;
			s_DeltaTime = 0f;
			s_Time = 0f;
			s_LevelStart = 0f;
			s_Realtime = 0f;
		}

		internal static void Advance()
		{
			s_DeltaTime = c_Frame * s_TimeScale;
			s_Time += s_DeltaTime;
			s_Realtime += c_Frame;
		}

		internal static void LevelLoaded() { s_LevelStart = s_Time; }

		public static float deltaTime { get { return s_DeltaTime; } }
		public static float fixedDeltaTime { get { return 0.02f; } set { } }
		public static float time { get { return s_Time; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelStart; } }
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Mathf.Clamp(value, 0f, 100f); } }
	}

	/// Kept in memory; Save() writes them to a file under persistentDataPath, read back at start.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static string s_LoadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static Dictionary<string, object> Values
		{
			get
			{
				string path = FilePath;
				if (s_Values == null || s_LoadedFrom != path)
				{
					s_Values = Read(path);
					s_LoadedFrom = path;
				}
				return s_Values;
			}
		}

		internal static void Reset() { s_Values = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		static Dictionary<string, object> Read(string path)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (!File.Exists(path))
				return d;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				if (parts[0] == "i")
					d[key] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					d[key] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				else
					d[key] = Unescape(parts[2]);
			}
			return d;
		}

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(type == "s" ? Escape(value) : value).Append('\n');
			}
			File.WriteAllText(FilePath, b.ToString());
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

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
	}

	public static class Resources
	{
		/// The prefab the host registered for the path, else null.
		public static Object Load(string path)
		{
			Object o;
			return EngineHost.s_Prefabs.TryGetValue(path, out o) ? o : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.AddLog(message); }
	}

	/// The engine's social API: a progress report succeeds at once; the achievements screen shows nothing.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(true);
		}

		public static void ShowAchievementsUI() { }
	}
}
