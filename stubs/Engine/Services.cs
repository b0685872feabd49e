// Plain stand-ins for the outside services: the GAF movie clip player, Google Analytics, the
// Facebook SDK and Heyzap ads. Each prints one line for what it would show. The Intel ads
// plugin and the local notification plugin are imported but unused: their namespaces hold only a
// marker, as a namespace without a type is not seen from another assembly.
using System.Collections.Generic;
using UnityEngine;

namespace IntOps.Ads.PluginV4 { internal class Unused { } }
namespace com.unity3d.plugin.local.notification { internal class Unused { } }

namespace UnityEngine
{
	internal static class Services
	{
		internal static void Reset()
		{
			GoogleAnalytics.instance = null;
			FB.IsLoggedIn = false;
			HZInterstitialAd.Reset();
			HZVideoAd.Reset();
			AndroidJavaObject.Bought.Clear();
		}
	}
}

public class GAFMovieClip : MonoBehaviour
{
	public void play() { Runtime.Print("clip " + name); }
}

/// <summary>One instance, kept across scenes.</summary>
public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		if (instance) { Destroy(gameObject); return; }
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void LogScreen(string title) { Runtime.Print("screen " + title); }
}

public class FBResult
{
	public string Error;
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

/// <summary>Init and Login answer at once; Login always signs in.</summary>
public static class FB
{
	public static bool IsLoggedIn { get; internal set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { onInitComplete(); }
	public static void Login(string scope, FacebookDelegate callback) { IsLoggedIn = true; callback(new FBResult()); }
	public static void Logout() { IsLoggedIn = false; }

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Runtime.Print("feed " + link + " | " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + picture);
		if (callback != null) callback(new FBResult());
	}
}

public static class HeyzapAds
{
	public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;
	public static void start(string publisherId, int flags) { }
}

/// <summary>A fetched ad is available until shown; showing prints "ad KIND", then the listener hears
/// "hide" as the player closes it.</summary>
public class HZAd<T>
{
	public delegate void AdDisplayListener(string adState, string adTag);
	static AdDisplayListener listener;
	static bool fetched;

	internal static void Reset() { listener = null; fetched = false; }
	public static void fetch(string tag) { fetched = true; }
	public static bool isAvailable(string tag) { return fetched; }
	public static void setDisplayListener(AdDisplayListener l) { listener = l; }

	public static void show(string tag)
	{
		if (!fetched) return;
		fetched = false;
		Runtime.Print(typeof(T) == typeof(HZVideoAd) ? "ad video" : "ad interstitial");
		if (listener != null) listener("hide", tag);
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }
public class HZVideoAd : HZAd<HZVideoAd> { }
