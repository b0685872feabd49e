// Stand-in for the Unity player, the start: it loads "Logo" and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Player
{
	public readonly StringBuilder Output = new StringBuilder();
	readonly bool echo;

	/// <summary>A fresh start: no objects, game statics back to their defaults, prefs from the file.</summary>
	public Player(string platform = "Android", int width = 1280, int height = 720, string prefs = null, bool echo = false)
	{
		this.echo = echo;
		RuntimePlatform p;
		if (!Enum.TryParse(platform, out p) || p == RuntimePlatform.WindowsPlayer)
			throw new ArgumentException("platform must be Android, IPhonePlayer or OSXPlayer");
		UnityEngine.Runtime.Reset(p, width, height);
		UnityEngine.Runtime.Print = Print;
		// Statics of the game's assembly, other than const and readonly fields, are set to zero or
		// null, not to the initializer values a fresh Unity player process would give them.
		foreach (FieldInfo f in typeof(SickGame).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!f.IsLiteral && !f.IsInitOnly && !f.FieldType.ContainsGenericParameters)
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// Prefs come from the file given here, while the Unity player keeps them in each
		// platform's own store.
		PlayerPrefs.Load(prefs);
		// The full version comes from the billing stand-in alone, never from a prefs file.
		if (PlayerPrefs.HasKey("Sick_FullVersion")) PlayerPrefs.SetInt("Sick_FullVersion", 0);
		Scenes.Register();
		UnityEngine.Runtime.Load("Logo");
	}

	public bool Quit { get { return UnityEngine.Runtime.quitting; } }

	void Print(string line)
	{
		Output.AppendLine(line);
		if (echo) Console.WriteLine(line);
	}

	/// <summary>Runs one command line.</summary>
	public void Do(string line)
	{
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		string rest = w.Length > 1 ? w[1] : string.Empty;
		switch (w[0])
		{
			case "wait":
				int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / UnityEngine.Runtime.FrameTime);
				for (int i = 0; i < frames && !Quit; i++) UnityEngine.Runtime.Frame();
				break;
			case "press":
				string[] p = rest.Split(' ');
				Component target = UnityEngine.Runtime.Find(typeof(Component)).FirstOrDefault(c => c.GetType().Name == p[0]);
				if (target == null) Print("no " + p[0]);
				else target.SendMessage("ButtonClick", int.Parse(p[1]));
				break;
			case "click":
				GameObject go = GameObject.Find(rest);
				if (go == null) Print("no " + rest);
				else go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
				break;
			case "key":
				Input.keys.Add(rest);
				UnityEngine.Runtime.Frame();
				break;
			case "tap":
				string[] xy = rest.Split(' ');
				Vector2 at = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				Input.mouse = new Vector3(at.x, at.y);
				Input.mouseDown = true;
				Input.touchList = new[] { new Touch { phase = TouchPhase.Began, position = at } };
				UnityEngine.Runtime.Frame();
				break;
			case "gui":
				UnityEngine.Runtime.guiPress = rest;
				UnityEngine.Runtime.Frame();
				UnityEngine.Runtime.guiPress = null;
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (string key in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
					Print(key + "=" + (!PlayerPrefs.HasKey(key) ? "(none)" : PlayerPrefs.GetString(key, null) ?? PlayerPrefs.GetInt(key).ToString()));
				break;
			case "load":
				UnityEngine.Runtime.Load(rest);
				break;
			default:
				Print("unknown command " + w[0]);
				break;
		}
	}

	/// <summary>Every active label text, sprite name and texture name, UIRoot height and camera.</summary>
	void Show()
	{
		foreach (Component c in UnityEngine.Runtime.Find(typeof(Component)).ToList())
		{
			string n = c.name;
			if (c is UILabel && ((UILabel)c).text != string.Empty) Print("label " + n + ": " + ((UILabel)c).text);
			if (c is UISprite && ((UISprite)c).spriteName != string.Empty) Print("sprite " + n + ": " + ((UISprite)c).spriteName);
			if (c is UITexture && ((UITexture)c).mainTexture != null) Print("texture " + n + ": " + ((UITexture)c).mainTexture.name);
			if (c is UIRoot) Print("root " + n + ": " + ((UIRoot)c).manualHeight);
			if (c is Camera) Print("camera " + n + ": size " + ((Camera)c).orthographicSize.ToString("0.###", CultureInfo.InvariantCulture) + " rect " + ((Camera)c).rect);
		}
	}

	/// <summary>Runs commands to their end or to the game's quit, then OnApplicationQuit and the prefs save.</summary>
	public void Run(IEnumerable<string> lines)
	{
		foreach (string line in lines)
		{
			if (Quit) break;
			Do(line);
		}
		UnityEngine.Runtime.Quit();
	}

	static IEnumerable<string> ReadLines()
	{
		string line;
		while ((line = Console.ReadLine()) != null) yield return line;
	}

	/// <summary>[--platform Android|IPhonePlayer|OSXPlayer] [--screen 1280x720] [--prefs FILE]</summary>
	public static void Main(string[] args)
	{
		string platform = "Android", prefs = null;
		int width = 1280, height = 720;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform") platform = args[i + 1];
			else if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--screen")
			{
				string[] wh = args[i + 1].Split('x');
				width = int.Parse(wh[0]);
				height = int.Parse(wh[1]);
			}
		}
		Console.OutputEncoding = Encoding.UTF8;
		new Player(platform, width, height, prefs, true).Run(ReadLines());
	}
}
