// Stand-in for the Unity engine's player loop: scenes, frames of 0.02 s, MonoBehaviour messages
// found by name through reflection, coroutines and the end-of-frame destroy and level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		/// <summary>
		/// Every frame advances game time by exactly this much, so Time.deltaTime never varies,
		/// unlike Unity, where it follows the real frame time.
		/// </summary>
		public const float FrameTime = 0.02f;

		/// <summary>Where event lines go.</summary>
		public static Action<string> Print = Console.WriteLine;
		/// <summary>Builds a scene's roots by name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Builds a prefab's root by Resources path.</summary>
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static int building;
		internal static long frame;
		internal static string pendingLevel, guiPress;
		internal static bool quitting;
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<float, Action>> later = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		class Routine : Coroutine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string name;
			internal long wakeFrame;
			internal float wakeTime;
			internal bool done;
		}

		/// <summary>Drops every object and state, as a fresh start of the player.</summary>
		public static void Reset(RuntimePlatform platform, int width, int height)
		{
			foreach (GameObject go in objects.ToList()) MarkDestroyed(go);
			objects = new List<GameObject>();
			toDestroy.Clear(); routines.Clear(); later.Clear(); Scenes.Clear(); Prefabs.Clear();
			frame = 0; Time.time = 0; Time.deltaTime = FrameTime;
			pendingLevel = guiPress = null; quitting = false; building = 0;
			Application.platform = platform; Application.loadedLevelName = string.Empty;
			Screen.width = width; Screen.height = height;
			Input.Clear();
			PlayerPrefs.Clear();
			Services.Reset();
		}

		/// <summary>Runs an action after some game time, at the start of a frame.</summary>
		internal static void After(float seconds, Action action) { later.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

		internal static IEnumerable<Component> Find(Type type)
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.comps).Where(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToList().Where(o => !o.destroyed && o.activeInHierarchy)
				.SelectMany(o => o.comps.OfType<MonoBehaviour>().ToList()).Where(b => !b.Dead && b.enabled && b.gameObject.activeInHierarchy);
		}

		/// <summary>Replaces the scene at once: all but the objects given to DontDestroyOnLoad go.</summary>
		public static void Load(string level)
		{
			Action build;
			if (!Scenes.TryGetValue(level, out build)) { Print("no scene " + level); return; }
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(go);
			Application.loadedLevelName = level;
			Print("scene " + level);
			building++;
			try { build(); }
			finally { building--; }
			AwakeAll();
		}

		internal static void AwakeAll()
		{
			// Awake reaches behaviours on inactive objects too, unlike Unity, which waits until
			// such an object is first activated.
			foreach (MonoBehaviour b in objects.ToList().SelectMany(o => o.comps.OfType<MonoBehaviour>().ToList()).Where(b => !b.awoken && !b.Dead))
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		/// <summary>One frame: timed actions, Start, FixedUpdate, Update, coroutines, LateUpdate,
		/// OnGUI, then destroys and the level load.</summary>
		public static void Frame()
		{
			frame++;
			Time.time = frame * FrameTime;
			Time.deltaTime = FrameTime;
			foreach (KeyValuePair<float, Action> due in later.Where(l => l.Key <= Time.time + 1e-4f).ToList())
			{
				later.Remove(due);
				Guard("timed action", due.Value);
			}
			foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start", null);
			}
			// FixedUpdate runs exactly once per frame, just before Update, unlike Unity, where it
			// follows its own fixed timestep and may run zero or several times in one frame.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Live().ToList()) Call(b, message, null);
			foreach (Routine r in routines.ToList())
			{
				if (r.done) continue;
				if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (frame >= r.wakeFrame && Time.time >= r.wakeTime - 1e-4f) Step(r);
			}
			routines.RemoveAll(r => r.done);
			foreach (MonoBehaviour b in Live().ToList()) Call(b, "LateUpdate", null);
			foreach (MonoBehaviour b in Live().ToList()) Call(b, "OnGUI", null);
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			Input.Clear();
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Sends OnApplicationQuit to every behaviour and saves the prefs.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Live().ToList()) Call(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
				return;
			}
			go.transform.parent = null;
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
		}

		/// <summary>Finds a method by name at any access level, the most derived class first.</summary>
		static MethodInfo Method(Type type, string name, bool withValue)
		{
			var key = (type, name, withValue);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? named.FirstOrDefault();
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message; one that returns IEnumerator runs as a coroutine unless the caller
		/// starts it itself.</summary>
		internal static object Call(MonoBehaviour b, string name, object value, bool startRoutine = true)
		{
			MethodInfo m = Method(b.GetType(), name, value != null);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			object result = null;
			Guard(b.GetType().Name + "." + name, () => result = m.Invoke(b, args));
			IEnumerator routine = result as IEnumerator;
			if (routine != null && startRoutine) Start(b, routine, name);
			return result;
		}

		/// <summary>Runs script code as Unity does: an exception is reported and the frame goes on.</summary>
		static void Guard(string where, Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Print("exception " + inner.GetType().Name + " in " + where + ": " + inner.Message);
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine r = new Routine { owner = owner, body = body, name = name };
			if (body == null) return r;
			routines.Add(r);
			Step(r);
			return r;
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines.Where(r => r.owner == owner && r.name == name)) r.done = true;
		}

		static void Step(Routine r)
		{
			bool more = false;
			Guard((r.owner.GetType().Name) + " coroutine " + r.name, () => more = r.body.MoveNext());
			if (!more) { r.done = true; return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeFrame = frame + 1;
			r.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		}
	}
}
