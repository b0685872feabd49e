/*
 * Keeps game progress in PlayerPrefs under Sick_ keys and decides when to show ads. Init seeds
 * missing keys with defaults. Without it, itemShown reads as 0 instead of 1, so ReadyGetItem
 * returns false. The item methods run in order: ReadyGetItem checks a candidate, GetItem records
 * it and clears the shown flag, and ShowItemEvent then reports the pending item. ShowADCheck picks
 * between two ad sources at random, and ShowHZAd mutes aSource before showing one.
 */
using System;
using UnityEngine;
using IntOps.Ads.PluginV4;

public enum GameType {
	DailyTest,
	PersonalityTest,
	GenealogyTest
};

public class SickGame : MonoBehaviour {
	
	public SickGame() {

	}
	internal static GameType gametype = GameType.DailyTest;

	/// <summary>
	/// Gate for ShowADCheck; while false, no ad is shown.
	/// </summary>
	internal static bool showAD = false;

	internal static void Init(){
		if(!PlayerPrefs.HasKey ("Sick_FirstPlay"))
		{
			PlayerPrefs.SetInt("Sick_FirstPlay",0);
		}
		if(!PlayerPrefs.HasKey ("Sick_LastDailyScore"))
		{
			PlayerPrefs.SetInt("Sick_LastDailyScore",0);
		}
		if(!PlayerPrefs.HasKey ("Sick_PersonalityScore"))
		{
			PlayerPrefs.SetInt("Sick_PersonalityScore",0);
		}
		if(!PlayerPrefs.HasKey ("Sick_LastGenealogyScore"))
		{
			PlayerPrefs.SetInt("Sick_LastGenealogyScore",0);
		}
		if(!PlayerPrefs.HasKey ("Sick_FullVersion"))
		{
			PlayerPrefs.SetInt("Sick_FullVersion",0);
		}
		// On the Windows player the full version flag is set to 1 on every call, replacing any
		// stored value.
		if(Application.platform == RuntimePlatform.WindowsPlayer){
			Debug.Log("Run on WindowsPlayer");
			PlayerPrefs.SetInt("Sick_FullVersion",1);
		}
		
		if(!PlayerPrefs.HasKey ("Sick_InAppTranding"))
		{
			PlayerPrefs.SetString("Sick_InAppTranding",string.Empty);
		}
		
		if(!PlayerPrefs.HasKey ("Sick_itemNum"))
		{
			PlayerPrefs.SetInt("Sick_itemNum",0);
		}

		if(!PlayerPrefs.HasKey ("Sick_itemShown"))
		{
			PlayerPrefs.SetInt("Sick_itemShown",1);
		}

		if(!PlayerPrefs.HasKey("Sick_DailyTestDate"))
		{
			System.DateTime dt = System.DateTime.Now;
			// Stores today's date at midnight, so the time part reads 00:00:00; the times count is
			// reset only when this key is first created.
			string date = dt.Date.ToString("yyyy-MM-dd HH:mm:ss");
			PlayerPrefs.SetString("Sick_DailyTestDate",date);

			PlayerPrefs.SetInt ("Sick_DailyTestTimes", 0);
		}

		if(!PlayerPrefs.HasKey ("Sick_Shared"))
		{
			PlayerPrefs.SetInt("Sick_Shared",0);
		}

		// Seeds one flag per question, from Sick_Question0 through Sick_Question210.
		for(int i =0; i < Const.MaxQusetion; i++) {
			if(!PlayerPrefs.HasKey("Sick_Question" + i.ToString())) {
				PlayerPrefs.SetInt("Sick_Question" + i.ToString(),0);
			}
		}
	}

	internal static bool ReadyGetItem(int id) {
		// True only when id is exactly one past the stored item number and the shown flag is set;
		// e.g. stored 1 with id 2 gives true, and id 3 gives false.
		if (id - PlayerPrefs.GetInt ("Sick_itemNum") == 1 && PlayerPrefs.GetInt("Sick_itemShown") != 0) {
			return true;
		} else {
			return false;
		}
	}

	internal static void GetItem(int id) {
		PlayerPrefs.SetInt("Sick_itemNum", id);
		// Clearing the shown flag makes ShowItemEvent report this item and makes ReadyGetItem
		// return false until the flag is set again.
		PlayerPrefs.SetInt("Sick_itemShown", 0);
	}

	internal static bool ShowItemEvent() {
		if (PlayerPrefs.GetInt ("Sick_itemNum") > 0 && PlayerPrefs.GetInt ("Sick_itemShown") == 0) {
			return true;
		} else {
			return false;
		}
	}
	
	internal static void ShowADCheck(Transform t) {
		if (!showAD)
			return;

		// Seeded from a new Guid's hash, so generators created in quick succession still differ.
		System.Random r = new System.Random(Guid.NewGuid().GetHashCode());
		// Next(1,100) yields 1 to 99: 50 to 99 goes to HZ ads, 1 to 49 to the Lanredor ad.
		int j = r.Next(1,100);

		if (j >= 50) {
			// HZ ads are only shown on Android and iPhone; on other platforms this branch shows
			// nothing.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				ShowHZAd();
			}
		} else {
			ShowLanredorAd(t);
		}
	}

	internal static void ShowHZAd(){
		// With neither ad ready, both are requested for later, and a player in the Game scene is
		// sent to Menu instead.
		if (!HZInterstitialAd.isAvailable("default") && !HZVideoAd.isAvailable("default")) {
			HZInterstitialAd.fetch("default");
			HZVideoAd.fetch("default");
			if(Application.loadedLevelName == "Game") {
				Application.LoadLevel("Menu");
			}

			return;
		}

		//mute bgm when ad shows
		if (aSource != null) {
			aSource.volume = 0;
		}
	
		// When both are ready, a roll from 0 to 99 picks between them evenly; otherwise the ready
		// one is shown and the other is fetched.
		if (HZInterstitialAd.isAvailable("default") && HZVideoAd.isAvailable("default")) {
			int ab = UnityEngine.Random.Range(0, 100);
			if(ab < 50) {
				HZInterstitialAd.show("default");
			} else {
				HZVideoAd.show("default");
			}
		} else if (HZInterstitialAd.isAvailable("default")){
			HZVideoAd.fetch("default");
			HZInterstitialAd.show("default");
		} else {
			HZInterstitialAd.fetch("default");
			HZVideoAd.show("default");
		}


	}

	internal static void ShowLanredorAd(Transform t) {
		LanredorAd.Show(t);
	}

	internal static AudioSource aSource;
}
