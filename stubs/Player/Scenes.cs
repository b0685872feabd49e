// Stand-in for the Unity player's scenes and prefabs: each root names its components, and filling
// its fields stands in for Unity's serialization of what the editor set up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Scenes
{
	static readonly Type[] standard = { typeof(UISprite), typeof(UILabel), typeof(UITexture), typeof(TweenAlpha), typeof(TweenPosition),
		typeof(TweenScale), typeof(TweenColor), typeof(TweenRotation), typeof(Collider), typeof(AudioSource) };
	static readonly Assembly game = typeof(SickGame).Assembly;

	internal static void Register()
	{
		Scene("Logo", typeof(LogoManager), typeof(GoogleAnalytics));
		Scene("FirstQues", typeof(FirstGameManager), typeof(ReLoadLevel));
		Scene("Menu", typeof(MenuManager), typeof(QuitGame), typeof(ClickCircle), typeof(NGUIResolutionFit), typeof(UIViewport));
		Scene("Game", typeof(GameManager), typeof(ClickCircle), typeof(FlashInit), typeof(GetColorRGB));
		Scene("Movie", typeof(PlayMovie));

		Prefab("Menu/BG1", go =>
		{
			GameObject[] items = go.GetComponent<BG1>().items;
			for (int i = 0; i < 10; i++)
			{
				items[i].SetActive(false);
				items[i].AddComponent<ButtonClick>().id = 11 + i;
			}
		}, typeof(BG1));
		Prefab("Menu/BG2", null, typeof(BG2));
		Prefab("Menu/ColleSystem", null, typeof(CollectionSystem));
		Prefab("Menu/QuestionList", QuestionRows, typeof(QList), typeof(QList_Assigner), typeof(settest));
		Prefab("Menu/Settings", RestorePage, typeof(Settings));
		Prefab("Menu/Settings_FullVer", RestorePage, typeof(Settings));
		Prefab("Menu/Sett_Reset", null, typeof(Sett_Reset));
		Prefab("Menu/Sett_Sound", null, typeof(Sett_Sound));
		Prefab("Menu/Sett_AD", null, typeof(Sett_AD));
		Prefab("Menu/LifePurchasePage", RestorePage, typeof(Buy_Life));
		Prefab("Menu/GenrealPurchasePage", RestorePage, typeof(Buy_Genreal));
		Prefab("Game/GameMenu", go =>
		{
			UISprite[] button = go.GetComponent<GameManu>().button;
			button[0].name = "Btn_Nothing";
			button[1].name = "Btn_Back";
			button[2].name = "Btn_Cancel";
		}, typeof(GameManu));
		Prefab("Game/RunScore", null, typeof(RunScore));
		Prefab("Game/Replay", null, typeof(Replay));
		Prefab("FlashEffe/GameStart", null, typeof(GAFMovieClip));
		Prefab("FlashEffe/GameOver", null, typeof(GAFMovieClip));
		Prefab("LanredorAd/LanredorAd", null, typeof(LanredorAd));
		Prefab("iabWrapper", null, typeof(iabWrapper), typeof(IabPlugin));
		Prefab("PurchaseLoading", null, typeof(PurchaseLoading));
		Prefab("WinPurchase", null, typeof(WinPurchase));
	}

	static void Scene(string name, params Type[] roots)
	{
		UnityEngine.Runtime.Scenes[name] = () =>
		{
			foreach (Type t in roots) Root(t.Name, t);
			if (name == "Menu")
			{
				// The viewport camera frames the area between its two anchors.
				UIViewport viewport = (UIViewport)UnityEngine.Object.FindObjectOfType(typeof(UIViewport));
				viewport.topLeft.localPosition = new Vector3(-1f, 1f);
				viewport.bottomRight.localPosition = new Vector3(1f, -1f);
			}
		};
	}

	static void Prefab(string path, Action<GameObject> setup, params Type[] components)
	{
		UnityEngine.Runtime.Prefabs[path] = () =>
		{
			GameObject go = Root(path.Split('/').Last() + "(Clone)", components);
			if (setup != null) setup(go);
			return go;
		};
	}

	static void RestorePage(GameObject go) { go.tag = "RestorePage"; }

	/// <summary>211 rows, then the editor's Reset of QList_Assigner and settest.</summary>
	static void QuestionRows(GameObject go)
	{
		for (int i = 0; i < 211; i++)
		{
			GameObject row = Make("Ques_", go.transform);
			Make(i < 100 ? "star1" : "star", row.transform);
			Make("discription", row.transform);
			Make("number", row.transform);
		}
		foreach (Type t in new[] { typeof(QList_Assigner), typeof(settest) })
			t.GetMethod("Reset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(go.GetComponent(t), null);
	}

	static GameObject Root(string name, params Type[] roots)
	{
		GameObject go = Make(name, null);
		foreach (Type t in roots) if (go.GetComponent(t) == null) go.AddComponent(t);
		foreach (Component c in go.GetComponents<Component>().Where(c => c.GetType().Assembly == game)) Fill(c, go, string.Empty);
		return go;
	}

	static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// Every object made here carries all the standard components, while a Unity GameObject
		// holds only a Transform and the components added to it.
		foreach (Type t in standard) go.AddComponent(t);
		return go;
	}

	/// <summary>Public and [SerializeField] fields of object types, [Serializable] classes and arrays
	/// or lists of them get children named after the field path; arrays grow to at least 10.</summary>
	static void Fill(object target, GameObject root, string prefix)
	{
		for (Type t = target.GetType(); t != null && t.Assembly == game; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly)
					f.SetValue(target, Value(f.FieldType, f.GetValue(target), root, prefix + f.Name));
	}

	static object Value(Type type, object value, GameObject root, string path)
	{
		if (type.IsArray)
		{
			Array old = (Array)value;
			Type element = old == null ? type.GetElementType() : old.GetType().GetElementType();
			// Arrays are padded to at least 10 elements, each filled in turn, while Unity's
			// serialization keeps an array at the length stored with the scene.
			Array array = Array.CreateInstance(element, Math.Max(old == null ? 0 : old.Length, 10));
			for (int i = 0; i < array.Length; i++)
				array.SetValue(Value(element, old != null && i < old.Length ? old.GetValue(i) : null, root, path + "[" + i + "]"), i);
			return array;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			IList list = (IList)(value ?? Activator.CreateInstance(type));
			for (int i = list.Count; i < 10; i++) list.Add(Value(type.GetGenericArguments()[0], null, root, path + "[" + i + "]"));
			return list;
		}
		if (type.IsValueType) return value ?? Activator.CreateInstance(type);
		if (value != null && !(type.IsClass && type.Assembly == game && type.IsSerializable)) return value;
		// A null GameObject or component reference gets a new child named after its field path,
		// while Unity leaves a reference the editor did not set as null.
		if (type == typeof(GameObject)) return Make(path, root.transform);
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = Make(path, root.transform);
			return go.GetComponent(type) ?? go.AddComponent(type);
		}
		if (type == typeof(AudioClip)) return new AudioClip { name = path };
		if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D { name = path };
		if (type.Assembly == game && type.IsSerializable)
		{
			object o = value ?? Activator.CreateInstance(type);
			Fill(o, root, path + ".");
			return o;
		}
		return value;
	}
}
