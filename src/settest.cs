/*
 * Unity calls Reset in the editor; it renames star1 sprites to star and links them.
 */
using UnityEngine;

public class settest : MonoBehaviour {
	private void Reset() {
		QList qList = FindObjectOfType(typeof(QList)) as QList;
		// Expects a QList in the scene with at least 100 child entries.
		for(int i=0; i < 100; i++) {
			UISprite[] arraySprite = qList.child[i].discription.transform.parent.GetComponentsInChildren<UISprite>();
			foreach(UISprite sp in arraySprite) {
				if(sp.name == "star1") {
					sp.name = "star";
					sp.color = Color.white;
					sp.MakePixelPerfect();
					qList.child[i].star = sp;
				}
			}
		}
	}
}
