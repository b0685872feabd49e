/*
 * Ad subpage. Start reveals its tweens one after another and then accepts input. The single button
 * plays a click, flashes effe[3], fades out through al and hands this page to
 * Settings.UnlockOpration, which destroys it.
 */
using UnityEngine;
using System.Collections;

public class Sett_AD : MonoBehaviour
{
	public UITweener[] effe = new UITweener[5];
	public TweenAlpha al;
	bool lockOpration = true;
	IEnumerator Start()
	{
		effe[0].gameObject.SetActive(true);	
		yield return new WaitForSeconds(effe[0].duration);
		
		effe[1].PlayForward();
		yield return new WaitForSeconds(effe[1].duration);
		
		for(int i=2; i<5; i++)
		{
			effe[i].gameObject.SetActive(true);
			yield return new WaitForSeconds(effe[i].duration);
		}
		lockOpration = false;
	}
	IEnumerator ButtonClick(int id)
	{
		if(lockOpration)	yield break;
		lockOpration = true;
		// Settings must exist in the scene, because both calls below use it without a null check.
		Settings sett = FindObjectOfType(typeof(Settings)) as Settings;

		sett.PlaySound((int)Constant.SE.kBtnClick);
		effe[3].GetComponent<UISprite>().color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		effe[3].GetComponent<UISprite>().color = Color.white;
		
		al.PlayForward();
		yield return new WaitForSeconds(al.duration);
		
		sett.UnlockOpration(gameObject);
	}
}
