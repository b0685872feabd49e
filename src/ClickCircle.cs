/*
 * Shows a brief circle effect where the player taps or left-clicks, and uses the circle list as a
 * pool. Update turns each new touch on Android or iPhone, or each mouse press elsewhere, into a
 * pixel offset from the screen centre. CheckCircle places the first idle circle there, and
 * ShowCircle plays its tweens and returns it to the pool after 0.35 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClickCircle : MonoBehaviour
{
	public UIRoot root;
	public Camera cam;
	public List<GameObject> circle;

	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				foreach (Touch touch in Input.touches)
				{
					if (touch.phase == TouchPhase.Began)
						CheckCircle(new Vector3(touch.position.x - Screen.width * 0.5f, touch.position.y - Screen.height * 0.5f, 0f));
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			CheckCircle(new Vector3(Input.mousePosition.x - Screen.width * 0.5f, Input.mousePosition.y - Screen.height * 0.5f, 0f));
		}
	}

	void CheckCircle(Vector3 pos)
	{
		lock (circle)
		{
			// When every circle is in use, the tap is ignored.
			if (circle.Count == 0)
				return;

			circle[0].transform.localPosition = new Vector3(pos.x / Screen.width * root.manualHeight * cam.aspect,
			                                                pos.y / Screen.height * root.manualHeight, 0f);
			StartCoroutine(ShowCircle(circle[0]));
			circle.RemoveAt(0);
		}
	}

	IEnumerator ShowCircle(GameObject c)
	{
		c.SetActive(true);
		foreach (UITweener t in c.GetComponentsInChildren<UITweener>())
		{
			t.ResetToBeginning();
			t.PlayForward();
		}
		yield return new WaitForSeconds(0.35f);
		c.SetActive(false);
		lock (circle)
		{
			circle.Add(c);
		}
	}
}
