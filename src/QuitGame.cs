/*
 * Toggles a quit panel with the escape key on every platform except iOS, and handles the panel's
 * two buttons. Update, ButtonClick and ShowPannelEffe share onShow and lockOpration: each input
 * sets the lock, and the panel coroutine clears it once its tweens finish.
 */
using UnityEngine;
using System.Collections;

public class QuitGame : MonoBehaviour
{
	public static QuitGame instance;
	public TweenAlpha al;
	public UITweener[] effe;
	public AudioClip[] sound;
	
	bool onShow, lockOpration;
	void Awake ()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			Destroy (gameObject);
	}
	void Update ()
	{
		if(!lockOpration)
		{
			if(Input.GetKeyDown("escape"))
			{
				lockOpration = true;
			
				// Stopped by name because it was started by name; otherwise a half-finished show
				// or hide would keep running beside the new one.
				StopCoroutine("ShowPannelEffe");
				onShow = !onShow;
				if(onShow)
				{
					audio.PlayOneShot(sound[0]);
				}
				else
				{
					audio.PlayOneShot(sound[1]);
				}
				StartCoroutine("ShowPannelEffe", onShow);
			}
		}
	}
		
	IEnumerator ButtonClick(int id)
	{
		if(lockOpration)	yield break;
		lockOpration = true;
		
		
		if(id==0)
		{
			// Stops every audio source in the scene, so only the quit sound plays during the
			// one-second wait.
			AudioSource[] au = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
			foreach(AudioSource a in au)
			{
				a.Stop();
			}
			
			audio.PlayOneShot(sound[2]);
		}
		else
		{
			audio.PlayOneShot(sound[1]);
		}
		// The button sprites sit at effe[3] and effe[4], so id 0 or 1 maps to them.
		effe[id+3].GetComponent<UISprite>().color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		effe[id+3].GetComponent<UISprite>().color = Color.white;
		
		if(id==0)
		{   
			yield return new WaitForSeconds(1.0f);
			Application.Quit();
			lockOpration = false;
		}
		else
		{
			StopCoroutine("ShowPannelEffe");
			onShow = false;
			StartCoroutine("ShowPannelEffe", onShow);
		}
	}
	
	IEnumerator ShowPannelEffe(bool show)
	{
		// Branches on the onShow field rather than on the argument; every caller sets that field
		// before starting this coroutine.
		if(onShow)
		{   
			al.ResetToBeginning();
			for(int i=0; i<6; i++)
				effe[i].ResetToBeginning();
			effe[0].PlayForward();effe[1].PlayForward();
				
			yield return new WaitForSeconds(effe[0].duration);
			for(int i=2; i<6; i++)
				effe[i].PlayForward();
			
			yield return new WaitForSeconds(effe[1].duration);
			lockOpration = false;
		}
		else
		{
			al.PlayForward();
			yield return new WaitForSeconds(al.duration);
			lockOpration = false;
		}
	}
}
