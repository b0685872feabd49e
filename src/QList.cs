/*
 * Drives a question-list screen. Start restores each entry's look from saved answer scores and
 * flattens the scale-tweened panels, then Init plays the intro in a fixed order and finally
 * unlocks input. ButtonClick handles the back button and the two special entries, ids 77 and 99,
 * which pass through CheckQuestButtonState and ItemCheck so that item 7 is granted once both have
 * been clicked. All three coroutines share lockOpration, which starts true so nothing responds
 * before Init finishes and is set again for the length of each click.
 */
using UnityEngine;
using System.Collections;

public class QList : MonoBehaviour
{
	public Collider dragger;
	public UISprite[] buttons;
	public AudioClip[] sound;
	public TweenPosition[] title = new TweenPosition[3];
	public QListChild[] child;
	public TweenScale[] scale = new TweenScale[6];
	public Color[] col = new Color[3];
	public bool lockOpration = true;

	public UIAnchor[] anchors;
	public UIScrollView scrollView;
	
	/// <summary>
	/// Set in Init only while item 7 can still be collected; without it, clicks on entries 77 and
	/// 99 are ignored.
	/// </summary>
	bool canTriggerButton;
	/// <summary>
	/// Record which special entry has been clicked, so each plays its sound once and the item is
	/// granted only after both.
	/// </summary>
	bool click77;
	bool click99;
	
	void Start()
	{
		QuestionList que = new QuestionList();
		if(scrollView != null)
			scrollView.ResetPosition();
		
		for(int i=0; i<child.Length; i++)
		{
			if(child[i].id==77 || child[i].id==99)
			{
				int kind = child[i].id;
				// Copies the id into kind so each closure keeps its own value; the click arrives
				// here as a ButtonClick message carrying that id.
				UIEventListener.Get(child[i].gameobject).onClick = delegate(GameObject go) { SendMessage("ButtonClick", kind, SendMessageOptions.DontRequireReceiver); };
			}
			
			// A saved value of 0 or less means unanswered, and the entry keeps its authored look;
			// e.g. 2 gives col[1] and sprite star2, while 3 or more gives col[0].
			int haveBeenAnswered = PlayerPrefs.GetInt("Sick_Question" + i);
			if(haveBeenAnswered<=0)	continue;

			string[] tmpTex = que.questions[i].Split(':');
			child[i].pannel.spriteName = "background";
			child[i].discription.text = tmpTex[3];
			if(haveBeenAnswered>=3)
				child[i].pannel.color = col[0];
			else
				child[i].pannel.color = col[1];
			child[i].star.spriteName = "star" + haveBeenAnswered;
		}		
		
		// Flattened on Y so that PlayForward in Init grows the panels back in.
		foreach(TweenScale scaleNum in scale)
			scaleNum.gameObject.transform.localScale = new Vector3(1, 0, 1);
	}
	
	void SetCamera(Camera cam)
	{
		foreach(UIAnchor anchor in anchors)
		{
			anchor.uiCamera = cam;
			anchor.enabled = true;
		}
	}
	
	IEnumerator Init()
	{
		if(SickGame.ReadyGetItem(7))
			canTriggerButton = true;
			
		audio.PlayOneShot(sound[0]);
		title[0].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(title[0].duration);
		audio.PlayOneShot(sound[0]);
		title[1].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(title[1].duration);
		foreach(TweenScale scaleNum in scale)
		{
			audio.PlayOneShot(sound[0]);
			scaleNum.PlayForward();
			yield return new WaitForSeconds(0.1f);	
		}
		
		audio.PlayOneShot(sound[0]);
		title[2].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(title[2].duration);
		dragger.enabled = true;
		for(int i=0; i<child.Length; i++)
		{
			if(child[i].pannel.gameObject.collider != null)
				child[i].pannel.gameObject.collider.enabled = true;
		}
		
		yield return new WaitForSeconds(0.3f);		
		lockOpration = false;
	}

	int IdToButtonIndex(int id)
	{
		switch(id)
		{
		case 77:
			return 1;
		case 99:
			return 2;
		}
		return 0;
	}
	
	IEnumerator ButtonClick(int id)
	{
		if(lockOpration)	yield break;
		lockOpration = true;
		if(id==0)
		{
			audio.PlayOneShot(sound[1]);
		}
		else 
		{
			if(!canTriggerButton)
			{
				lockOpration = false;
				yield break;
			}
			// Returns -1 for a repeated click, 2 for the first of the pair and 3 for the second;
			// e.g. clicking 99 after 77 plays sound[3].
			int soundId = CheckQuestButtonState(id);
			if(soundId==-1)
			{
				lockOpration = false;
				yield break;
			}
			audio.PlayOneShot(sound[soundId]);
		}

		int idx = IdToButtonIndex(id);
		if(buttons != null && idx < buttons.Length)
		{
			Color tmpColor = buttons[idx].color;
			buttons[idx].color = Color.gray;
			yield return new WaitForSeconds(0.2f);
			buttons[idx].color = tmpColor;
		}
		
		switch(id)
		{
		case 0:
			MenuManager manager = FindObjectOfType(typeof(MenuManager)) as MenuManager;
			if(manager!=null)	manager.SendMessage("BackMainMenu");
			break;
		case 77:
		case 99:
			ItemCheck(id);
			break;
		}
	}
	
	int CheckQuestButtonState(int id)
	{
		switch(id)
		{
		case 77:
			if(click77) return -1;
			click77 = true;
			return click99 ? 3 : 2;
		case 99:
			if(click99) return -1;
			click99 = true;
			return click77 ? 3 : 2;
		}
		return -1;
	}
	
	void ItemCheck(int id)
	{
		if(id==77)
			click77 = true;
		if(id==99)
			click99 = true;
			
		if(click77 && click99)
		{
			if(SickGame.ReadyGetItem(7))
				SickGame.GetItem(7);
		}
		lockOpration = false;
	}
}
