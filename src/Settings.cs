/*
 * Settings menu. Init plays the title and button scale tweens in order and then unlocks input, and
 * ButtonClick maps button ids to actions. The reset, sound and ad options load a subpage prefab
 * under this object and keep lockOpration set until that page calls UnlockOpration. The other
 * options clear the lock themselves.
 */
using UnityEngine;
using System.Collections;

public class Settings : MonoBehaviour
{
	public Collider dragger;
	public UISprite btnBack;
	public AudioClip[] sound;
	public TweenPosition[] title = new TweenPosition[2];
	public TweenScale[] scale = new TweenScale[4];
	/// <summary>
	/// Typed as UIWidget but filled with UISprite; ButtonClick indexes it directly by id.
	/// </summary>
	public UIWidget[] buttons = new UISprite[8];
	
	public UIAnchor[] anchors;
	
	bool lockOpration = true;
	
	void SetCamera(Camera cam)
	{
		foreach(UIAnchor anchor in anchors)
		{
			anchor.uiCamera = cam;
			anchor.enabled = true;
		}
	}
	IEnumerator Init()
	{
		// Button 7 gets a working collider only while item 4 can still be collected.
		if(SickGame.ReadyGetItem(4))
			buttons[7].collider.enabled = true;
		
		audio.PlayOneShot(sound[0]);
		title[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(title[0].duration);
		
		foreach(TweenScale scaleNum in scale)
		{
			audio.PlayOneShot(sound[0]);
			scaleNum.PlayForward();
			yield return new WaitForSeconds(0.1f);	
		}
		
		audio.PlayOneShot(sound[0]);
		title[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(title[1].duration);
		dragger.enabled = true;
		lockOpration = false;
	}
	
	IEnumerator ButtonClick(int id)
	{
		if(lockOpration)	yield break;
		lockOpration = true;
		if(id==7)
		{
			PlaySound(3);
		}
		else
			PlaySound((int)Constant.SE.kBtnClick);
			
		buttons[id].color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		buttons[id].color = Color.white;
		
		MenuManager manager = FindObjectOfType(typeof(MenuManager)) as MenuManager;
		switch(id)
		{
		case 0:
			MenuBack(null);
			break;
		case 1:
			lockOpration = false;
			if(Application.platform == RuntimePlatform.Android && PlayerPrefs.GetInt("Sick_FullVersion")==0)
			{
				iabWrapper.BuyFullVersion();
			}
			break;
		case 2:
			StartCoroutine(ReadyPurchase(false));
			break;
		case 3:
			StartCoroutine(ShowSubpage("Menu/Sett_Reset"));
			break;
		case 4:
			StartCoroutine(ShowSubpage("Menu/Sett_Sound"));
			break;
		case 5:
			// Notifies the menu manager with argument 1 before the ad subpage is loaded.
			manager.GoogleIncomeLog(1);
			StartCoroutine(ShowSubpage("Menu/Sett_AD"));
			break;
		case 6:
			lockOpration = false;
			Application.OpenURL("https://www.facebook.com/examplepage");
			break;
		case 7:
			if(SickGame.ReadyGetItem(4))
				SickGame.GetItem(4);
			lockOpration = false;
			break;
		case 8:
			lockOpration = false;
			Application.OpenURL("https://notes.example/shared/example-note");
			break;
		}
	}
	IEnumerator ShowSubpage(string path)
	{
		GameObject clone = Instantiate(Resources.Load(path)) as GameObject;
		// Yielding the GameObject waits one frame before the clone is reparented and placed.
		yield return clone;
		clone.transform.parent = transform;
		// Unit scale and zero position set after parenting make the clone sit at this object's
		// origin.
		clone.transform.localScale = Vector3.one;
		clone.transform.localPosition = Vector3.zero;
		yield return new WaitForSeconds(0.2f);
		clone.SetActive(true);
	}
	
	internal void UnlockOpration(GameObject subpage)
	{
		Sett_AD check = subpage.GetComponent<Sett_AD>();
		// showAD is true only when the closing page is the ad page, and it is then passed to
		// SickGame.ShowADCheck along with this transform.
		SickGame.showAD = check != null;
		SickGame.ShowADCheck(transform);
		Destroy(subpage);
		// Runs after Destroy so the assets loaded for the prefab can be released.
		Resources.UnloadUnusedAssets();
		lockOpration = false;
	}
	
	internal void PlaySound(int id)
	{
		audio.PlayOneShot(sound[id]);
	}

	void MenuBack(GameObject obj)
	{
		// ButtonClick passes null, so only the return to the main menu happens; the popup purchase
		// page passes itself to be destroyed.
		if(obj != null) DestroyImmediate(obj);
		MenuManager manager = FindObjectOfType(typeof(MenuManager)) as MenuManager;
		manager.SendMessage("BackMainMenu");
	}

	IEnumerator ReadyPurchase(bool normalPurchase)
	{
		lockOpration = false;
		yield break;
	}
}
