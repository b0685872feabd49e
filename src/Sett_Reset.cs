/*
 * Reset-confirm subpage. After its intro tweens, button 0 wipes saved progress and reloads the
 * Logo scene, while button 1 fades out and returns control to Settings.
 */
using UnityEngine;
using System.Collections;

public class Sett_Reset : MonoBehaviour
{
	public UITweener[] effe = new UITweener[3];
	public TweenAlpha al;
	bool lockOpration = true;
	IEnumerator Start()
	{
		effe[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(effe[0].duration);
		
		effe[1].gameObject.SetActive(true);effe[2].gameObject.SetActive(true);	
		yield return new WaitForSeconds(effe[1].duration);
		
		lockOpration = false;
	}
	IEnumerator ButtonClick(int id)
	{
		if(lockOpration)	yield break;
		lockOpration = true;
		Settings sett = FindObjectOfType(typeof(Settings)) as Settings;
		

		if(id==0)
		{
			MenuManager menu = FindObjectOfType(typeof(MenuManager)) as MenuManager;
			menu.audio.Stop();
			sett.PlaySound(2);
		}
		else
			sett.PlaySound((int)Constant.SE.kBtnClick);
		
		// The button sprites are effe[1] and effe[2], so id 0 or 1 maps to them.
		effe[id+1].GetComponent<UISprite>().color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		effe[id+1].GetComponent<UISprite>().color = Color.white;
				
		if(id==0)
		{
			// DeleteAll would also remove the full-version flag, so its value is read first and
			// written back; all other saved data is erased.
			int fullVer = PlayerPrefs.GetInt("Sick_FullVersion");
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("Sick_FullVersion",fullVer);
			yield return new WaitForSeconds(1.5f);
			PlayerPrefs.SetInt("Sick_FullVersion",fullVer);
			Application.LoadLevel("Logo");
		}
		else
		{
			al.PlayForward();
			yield return new WaitForSeconds(al.duration);
			sett.UnlockOpration(gameObject);
		}
	}
}
