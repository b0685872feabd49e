/*
 * Shows an advertisement panel loaded from Resources and handles its two buttons. Show does
 * nothing if the prefab is missing; otherwise it instantiates the prefab under the given UI root.
 * Start hooks both buttons through UIEventListener.
 */
using UnityEngine;

public class LanredorAd : MonoBehaviour
{
	private const string Lanredor_Url = "https://play.google.com/store/apps/details?id=com.access_company.android.publis_for_android_lanredor";

	public GameObject BtnAd;
	public GameObject BtnClose;

	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get(BtnAd).onClick = onBtnAdClick;
		UIEventListener.Get(BtnClose).onClick = onBtnCloseClick;
	}

	/// <summary>
	/// Both handlers play the click sound if a Settings object exists, send the player from the
	/// Game scene to Menu, and then destroy the panel and unload unused assets. Only this handler
	/// also opens the store page.
	/// </summary>
	private void onBtnAdClick(GameObject go)
	{
		Settings set = FindObjectOfType(typeof(Settings)) as Settings;
		if (null != set)
			set.PlaySound ((int)Constant.SE.kBtnClick);

		if (Application.loadedLevelName == "Game")
			Application.LoadLevel("Menu");

		Application.OpenURL(Lanredor_Url);
		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets();
	}

	private void onBtnCloseClick(GameObject go)
	{
		Settings set = FindObjectOfType(typeof(Settings)) as Settings;
		if (null != set)
			set.PlaySound ((int)Constant.SE.kBtnClick);

		if (Application.loadedLevelName == "Game")
			Application.LoadLevel("Menu");

		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets();
	}

	public static void Show(Transform uiRoot)
	{
		Object prefab = Resources.Load ("LanredorAd/LanredorAd");
		if (null == prefab) return;
		GameObject go = Instantiate(prefab) as GameObject;

		go.transform.parent = uiRoot;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
	}
}
