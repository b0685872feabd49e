// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and the
// built-in components that the game uses. Runtime.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = string.Empty;

		public virtual string name { get { return objName; } set { objName = value; } }
		internal virtual bool Dead { get { return destroyed; } }

		static Object Alive(Object o) { return (object)o == null || o.Dead ? null : o; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(Alive(a), Alive(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o) != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && Dead; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj) Runtime.toDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { Runtime.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? obj as GameObject).keep = true; }

		/// <summary>Only prefabs from Resources.Load can be instantiated; each call builds a fresh copy.</summary>
		public static Object Instantiate(Object original)
		{
			Prefab prefab = original as Prefab;
			// Any other object, such as a GameObject or component already in the scene, gives null
			// here, unlike Unity, which clones it.
			if (prefab == null) return null;
			Runtime.building++;
			GameObject go;
			try { go = prefab.build(); }
			finally { Runtime.building--; }
			Runtime.AwakeAll();
			return go;
		}

		public static Object FindObjectOfType(Type type) { return Runtime.Find(type).FirstOrDefault(); }

		/// <summary>The array's element type is the asked type, so it can be cast to it.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Runtime.Find(type).ToList();
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	/// <summary>A prefab handed out by Resources.Load.</summary>
	internal class Prefab : Object
	{
		internal Func<GameObject> build;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true, keep;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Runtime.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes: no OnEnable, OnDisable or Awake is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return comps.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T>() where T : Component { return comps.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		/// <summary>This object and its active descendants.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.type) == null) AddComponent(require.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			comps.Add(c);
			if (Runtime.building == 0) Runtime.AwakeAll();
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options are ignored and nothing is reported when no behaviour has the method,
			// unlike Unity, which logs an error under RequireReceiver.
			foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Runtime.Call(b, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// A name containing '/' is compared as a whole, unlike Unity, which reads it as a path
			// through the hierarchy.
			return Runtime.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Runtime.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>World position: the local positions added up the parents (no rotation).</summary>
		public Vector3 position { get { return parentT == null ? localPosition : parentT.position + localPosition; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Setting it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Runtime.Start(this, Runtime.Call(this, methodName, value, false) as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) { Runtime.Stop(this, methodName); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	/// <summary>An orthographic camera at its transform's position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float aspect { get { return rect.height == 0 ? 0 : Screen.width * rect.width / (Screen.height * rect.height); } }

		/// <summary>
		/// The camera's enabled flag is not checked, unlike Unity, which returns only an enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Runtime.Find(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = world - transform.position;
			float vx = aspect == 0 ? 0.5f : local.x / (orthographicSize * aspect) * 0.5f + 0.5f;
			float vy = orthographicSize == 0 ? 0.5f : local.y / orthographicSize * 0.5f + 0.5f;
			return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, local.z);
		}
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public class AsyncOperation : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android }
	public enum FullScreenMovieControlMode { CancelOnInput, Hidden }
	public enum TouchPhase { Began }
}
