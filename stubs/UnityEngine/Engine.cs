// Stand-in for the Unity engine: time, input, screen, application, prefs, resources, log, the Android
// activity. Their state is set by the host (see Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Every frame advances time by this fixed step times timeScale, unlike Unity, where
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		internal static float frame = 1f / 30;
		internal static float scale = 1, now, real, delta;

		public static float deltaTime { get { return delta; } }
		public static float time { get { return now; } }
		public static float realtimeSinceStartup { get { return real; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public enum KeyCode { None, A, D, G, H, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow, Alpha1, Alpha2, Alpha3 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		internal Vector2 where;
		internal TouchPhase touchPhase;
		public Vector2 position { get { return where; } }
		public TouchPhase phase { get { return touchPhase; } }
	}

	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held, downNow, upNow, downPending, upPending;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(),
			keysUp = new HashSet<KeyCode>(), keysDownPending = new HashSet<KeyCode>(), keysUpPending = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && downNow; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && upNow; }
		public static bool GetMouseButton(int button) { return button == 0 && (held || downNow); }

		// A pointer press also shows as touch 0, as on a phone.
		public static int touchCount { get { return held || downNow || upNow ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.where = new Vector2(pointer.x, pointer.y);
			// A pointer that moves while held still reports Stationary here, while Unity reports
			// Moved for a moving touch.
			t.touchPhase = downNow ? TouchPhase.Began : upNow ? TouchPhase.Ended : TouchPhase.Stationary;
			return t;
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key) || keysDown.Contains(key); }

		internal static void NextFrame()
		{
			downNow = downPending;
			upNow = upPending;
			if (downPending) held = true;
			if (upPending) held = false;
			downPending = upPending = false;
			keysDown.Clear();
			keysDown.UnionWith(keysDownPending);
			keys.UnionWith(keysDownPending);
			keysUp.Clear();
			keysUp.UnionWith(keysUpPending);
			keys.ExceptWith(keysUpPending);
			keysDownPending.Clear();
			keysUpPending.Clear();
		}
	}

	public static class Screen
	{
		internal static int w = 1280, h = 720;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor, WindowsPlayer, LinuxPlayer }

	public static class Application
	{
		internal static readonly string[] levels = { "Logo", "Strip", "PrvaScena", "PreloaderScena", "Glavna2" };
		internal static int level;
		internal static int pendingLevel = -1;
		internal static bool quit;
		internal static RuntimePlatform runningOn = RuntimePlatform.Android;

		public static int loadedLevel { get { return level; } }
		public static string loadedLevelName { get { return levels[level]; } }
		public static RuntimePlatform platform { get { return runningOn; } }

		public static void LoadLevel(int index) { pendingLevel = index; }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			// A name not in the list gives -1, so nothing loads and nothing is logged, unlike
			// Unity, which logs an error for a scene missing from the build.
			pendingLevel = Array.IndexOf(levels, levelName);
			// The operation carries no progress or done state here, and the level loads at the end
			// of the current frame.
			return new AsyncOperation();
		}

		/// <summary>
		/// Only sets a flag for the host to read: nothing stops and prefs are not written, whereas
		/// Unity also saves PlayerPrefs to disk on quit.
		/// </summary>
		public static void Quit() { quit = true; }
	}

	public static class SystemInfo
	{
		internal static string device = "Stand-in";
		public static string graphicsDeviceName { get { return device; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

		// One line a key: type, key, value, tab-separated (keys and strings have tabs and newlines escaped).
		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : pair.Value.ToString();
				lines.Add(type + "\t" + Escape(pair.Key) + "\t" + Escape(value));
			}
			File.WriteAllLines(file, lines);
		}

		internal static void Load()
		{
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else values[key] = value;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
			}
			return b.ToString();
		}
	}

	public static class Resources
	{
		// Resources/<path>.xml or .txt give a TextAsset, .png a Texture2D named after the file; else null.
		public static Object Load(string path)
		{
			string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(basePath + ".xml") || File.Exists(basePath + ".txt"))
			{
				TextAsset t = new TextAsset();
				t.content = File.ReadAllText(File.Exists(basePath + ".xml") ? basePath + ".xml" : basePath + ".txt");
				t.name = Path.GetFileName(path);
				return t;
			}
			if (File.Exists(basePath + ".png"))
			{
				Texture2D texture = new Texture2D();
				texture.name = Path.GetFileName(path);
				return texture;
			}
			return null;
		}

		/// <summary>
		/// Frees nothing here, whereas Unity unloads assets that nothing references any more.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Debug
	{
		internal static int logs, warnings, errors;
		internal static readonly List<string> errorMessages = new List<string>();
		internal static bool echo = true;

		public static void Log(object message) { logs++; Write("", message); }
		public static void LogWarning(object message) { warnings++; Write("warning: ", message); }

		public static void LogError(object message)
		{
			errors++;
			errorMessages.Add(message == null ? "Null" : message.ToString());
			Write("error: ", message);
		}

		static void Write(string kind, object message)
		{
			if (echo) Console.WriteLine(kind + (message == null ? "Null" : message.ToString()));
		}
	}

	/// <summary>The Android side: a Java class; its static "currentActivity" is the activity stand-in.</summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every call the game made on the activity: the method and its arguments (host and tests).</summary>
		internal static readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject();
			return default(FieldType);
		}

		// It answers nothing by itself: the Java side's answers are delivered by the host or a test.
		public void Call(string methodName, params object[] args)
		{
			calls.Add(new KeyValuePair<string, object[]>(methodName, args));
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		internal readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
	}
}
