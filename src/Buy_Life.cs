using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Buy_Life : MonoBehaviour {
	public UISprite[] buttons;
	public AudioClip sound;

	bool lockOpration=true;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(1.6f);
		lockOpration=false;
		yield break;
	}
	
	protected IEnumerator ButtonClick(int id){
		if(lockOpration)yield break;
		lockOpration=true;
		buttons[id].color=Color.gray;
		audio.PlayOneShot(sound);
		yield return new WaitForSeconds(0.3f);
		buttons[id].color=Color.white;
		if(id==0){
			lockOpration=false;
			#if UNITY_IPHONE||UNITY_ANDROID
			if(Application.platform==RuntimePlatform.Android&&PlayerPrefs.GetInt("Sick_FullVersion")==0)iabWrapper.BuyFullVersion();
			#endif
			yield break;
		}
		else if(id==2)StartCoroutine(ReadyPurchase(false));
		else MenuBack(null);
		yield break;
	}
	void MenuBack(GameObject obj){
		if(obj!=null)DestroyImmediate(obj);
		MenuManager menu=FindObjectOfType(typeof(MenuManager))as MenuManager;
		menu.StartCoroutine(menu.CancelPurchaseAndBack());
	}
	IEnumerator ReadyPurchase(bool normalPurchase){
		lockOpration=false;
		yield break;
	}
}
