/*
 * Sound subpage with one button. Start activates its two tweens in turn before it accepts input. A
 * click flashes effe[1], fades out through al, and then lets Settings destroy this page and unlock
 * its own input.
 */
using UnityEngine;
using System.Collections;

public class Sett_Sound : MonoBehaviour
{
	public UITweener[] effe = new UITweener[2];
	public TweenAlpha al;
	bool lockOpration = true;
	IEnumerator Start()
	{
		effe[0].gameObject.SetActive(true);	
		yield return new WaitForSeconds(effe[0].duration);
		
		effe[1].gameObject.SetActive(true);	
		yield return new WaitForSeconds(effe[1].duration);
		
		lockOpration = false;
	}
	IEnumerator ButtonClick(int id)
	{
		if(lockOpration)	yield break;
		lockOpration = true;
		Settings sett = FindObjectOfType(typeof(Settings)) as Settings;
		
		sett.PlaySound((int)Constant.SE.kBtnClick);
		effe[1].GetComponent<UISprite>().color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		effe[1].GetComponent<UISprite>().color = Color.white;
		
		al.PlayForward();
		yield return new WaitForSeconds(al.duration);
		
		sett.UnlockOpration(gameObject);
	}
}
