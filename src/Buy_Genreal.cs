using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Buy_Genreal : MonoBehaviour {
	public UITweener[] pageOne;
	public UITweener[] pageTwo;
	public UISprite[] buttons;
	public UITweener[] startEffe = new UITweener[7];
	public AudioClip sound;
	MenuManager menu;

	bool lockOpration=true;
	bool noMoney;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(0.2f);
		//Show UIBG
		startEffe[0].transform.parent.gameObject.SetActive(true);
		yield return new WaitForSeconds(startEffe[0].duration);
		//Show BG
		startEffe[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(startEffe[1].duration);
		//Show Word
		startEffe[2].gameObject.SetActive(true);
		yield return new WaitForSeconds(.15f);
		startEffe[3].gameObject.SetActive(true);
		yield return new WaitForSeconds(startEffe[3].duration+startEffe[3].delay);
		startEffe[4].gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);
		startEffe[5].gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);
		startEffe[6].gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);
		startEffe[7].gameObject.SetActive(true);
		yield return new WaitForSeconds(startEffe[7].duration);
		lockOpration=false;
		yield break;
	}
	
	protected IEnumerator ButtonClick(int id){
		if(lockOpration)yield break;
		lockOpration=true;
		if(id==2){
			if(noMoney){
				lockOpration=false;
				yield break;
			}
			noMoney=true;
			buttons[id].color=Color.gray;
			audio.PlayOneShot(sound);
			yield return new WaitForSeconds(.3f);
			buttons[id].color=Color.white;
			pageOne[0].PlayForward();
			pageOne[1].PlayForward();
			pageTwo[0].gameObject.SetActive(true);
			yield return new WaitForSeconds(pageOne[1].duration);
			pageOne[1].gameObject.SetActive(false);
			pageTwo[1].gameObject.SetActive(true);
			yield return new WaitForSeconds(pageOne[0].duration-pageOne[1].duration);
			pageOne[0].gameObject.SetActive(false);
			pageTwo[2].gameObject.SetActive(true);
			lockOpration=false;
			yield break;
		}
		buttons[id].color=Color.gray;
		audio.PlayOneShot(sound);
		yield return new WaitForSeconds(.3f);
		buttons[id].color=Color.white;
		if(id==0){
			lockOpration=false;
			#if UNITY_IPHONE||UNITY_ANDROID
			if(Application.platform==RuntimePlatform.Android&&PlayerPrefs.GetInt("Sick_FullVersion")==0)iabWrapper.BuyFullVersion();
			#endif
			yield break;
		}
		else if(id==3)StartCoroutine(ReadyPurchase(false));
		else MenuBack(null);
		yield break;
	}
	void MenuBack(GameObject obj){
		if(obj!=null)DestroyImmediate(obj);
		menu=FindObjectOfType(typeof(MenuManager))as MenuManager;
		menu.StartCoroutine(menu.CancelPurchaseAndBack());
	}
	IEnumerator ReadyPurchase(bool normalPurchase){
		lockOpration=false;
		yield break;
	}
}
