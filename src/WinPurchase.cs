/*
 * Purchase-success popup. Start reverses the loading screen's tweens, destroys it after
 * tweener[0]'s duration, then attaches itself under the UIRoot at the origin and plays its own
 * tweens in. The button plays those tweens back out and sends MenuBack to the object tagged
 * RestorePage, passing this popup as the argument.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class WinPurchase : MonoBehaviour
{
	public UIWidget button;
	public AudioClip clip;
	public UITweener[] tweener = new UITweener[2];

	IEnumerator Start()
	{
		PurchaseLoading loading = FindObjectOfType(typeof(PurchaseLoading)) as PurchaseLoading;
		foreach(UITweener t in loading.tweener)
		{
			t.PlayReverse();
		}
		
		// The loading object is destroyed only after its reverse tween has had time to finish.
		yield return new WaitForSeconds(loading.tweener[0].duration);
		Destroy(loading.gameObject);
		
		UIRoot root = FindObjectOfType(typeof(UIRoot)) as UIRoot;	
		transform.parent = root.transform;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		audio.PlayOneShot(clip);
		
		foreach(UITweener t in tweener)
		{
			t.PlayForward();
		}
	}
	
	public IEnumerator ButtonClick(int id)
	{
		audio.PlayOneShot(clip);
		button.color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		button.color = Color.white;
		foreach(UITweener t in tweener)
		{
			t.PlayReverse();
		}
		
		yield return new WaitForSeconds(tweener[0].duration);
		GameObject page = GameObject.FindGameObjectWithTag("RestorePage");
		// If no object carries the RestorePage tag, nothing is sent and the popup stays in place,
		// now hidden by its reversed tweens.
		if(page != null) page.SendMessage("MenuBack", gameObject);
	}
}
