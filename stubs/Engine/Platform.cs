// Stand-in for the Unity engine's platform classes (UnityEngine): Application, Screen, Input,
// PlayerPrefs (kept in a plain text file), Resources, Handheld, GUI, WWW, Debug and the
// AndroidJavaObject bridge with the in-app billing plugin's Java side.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; }

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name) { Runtime.pendingLevel = name; }
		public static void OpenURL(string url) { Runtime.Print("url " + url); }
		public static void Quit() { Runtime.Print("quit"); Runtime.quitting = true; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Keys, clicks and touches last one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static bool mouseDown;
		internal static Vector3 mouse;
		internal static Touch[] touchList = new Touch[0];

		internal static void Clear() { keys.Clear(); mouseDown = false; touchList = new Touch[0]; }

		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool anyKeyDown { get { return keys.Count > 0 || mouseDown; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }
	}

	/// <summary>Ints and strings, one "KEY\ttype\tvalue" line each in the file.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Clear() { values.Clear(); file = null; }

		/// <summary>Reads the file, if there is one, and saves there from then on.</summary>
		public static void Load(string path)
		{
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string[] parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
			{
				if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2]);
				else values[parts[0]] = parts[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
			}
		}

		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv => kv.Value is int
				? kv.Key + "\tint\t" + kv.Value
				: kv.Key + "\tstring\t" + ((string)kv.Value).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? string.Empty; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		/// <summary>A prefab from the Player's table; any other path is a blank texture named after it.</summary>
		public static Object Load(string path)
		{
			Func<GameObject> build;
			if (Runtime.Prefabs.TryGetValue(path, out build)) return new Prefab { name = path, build = build };
			return new Texture2D { name = path };
		}
		public static void UnloadAsset(Object asset) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Runtime.Print("movie " + path); }
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin { public GUIStyle button = new GUIStyle(); }

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		/// <summary>True while the Player presses the button with this caption.</summary>
		public static bool Button(Rect position, string text) { return Runtime.guiPress == text; }
	}

	public class WWW
	{
		public static string EscapeURL(string s, Encoding e) { return HttpUtility.UrlEncode(s, e); }
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Print("log " + message); }
		public static void LogError(object message) { Runtime.Print("log " + message); }
	}

	/// <summary>Only the billing plugin's class "com.mars.plugins.InAppBilling" answers: it sends its
	/// results a second later to the object named at construction, as the plugin's Java side does,
	/// until "dispose".
	/// Items are unpaid; only a test's own call adds to Bought.</summary>
	public class AndroidJavaObject : IDisposable
	{
		internal static readonly HashSet<string> Bought = new HashSet<string>();
		readonly string className, objectName;
		bool disposed;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			objectName = args.Length > 1 ? args[1] as string : null;
		}

		public void Call(string methodName, params object[] args)
		{
			if (className != "com.mars.plugins.InAppBilling" || objectName == null || disposed) return;
			if (methodName == "dispose") disposed = true;
			string item = args.Length > 0 ? args[0] as string : null;
			string answer = Bought.Contains(item) ? "purchased " + item : string.Empty;
			if (methodName == "purchase") Runtime.After(1f, () => Answer("PurchaseState", answer == string.Empty ? "canceled" : "purchased"));
			if (methodName == "purchase" || methodName == "IsPurchase") Runtime.After(1f, () => Answer("IsPurchaseCallBack", answer));
		}

		void Answer(string method, string value)
		{
			GameObject target = GameObject.Find(objectName);
			if (target != null) target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		public void Dispose() { }
	}
}
