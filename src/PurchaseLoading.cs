/*
 * Attaches itself under the first UIRoot found, at zero position and unit scale, then plays each
 * of its tweeners forward.
 */
using UnityEngine;

public class PurchaseLoading : MonoBehaviour {
	public UITweener[] tweener=new UITweener[2];
	// Use this for initialization
	void Start () {
		UIRoot ui=FindObjectOfType(typeof(UIRoot)) as UIRoot;
		transform.parent=ui.transform;
		transform.localPosition=Vector3.zero;
		transform.localScale=Vector3.one;
		foreach(UITweener t in tweener){
			t.PlayForward();
		}
	}
}
