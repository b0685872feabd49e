/*
 * Drives the replay dialog. Input stays locked for 1.2 seconds after it appears, and the first
 * accepted click greys that button and hands off to RunScore.
 */
using UnityEngine;
using System.Collections;

public class Replay : MonoBehaviour
{
	public TweenAlpha		panel;
	public TweenAlpha		blackPanel;

	public UISprite[] 	button = new UISprite[2];

	private bool lockOpration = true;
	// Use this for initialization
	IEnumerator Start ()
	{
 		yield return new WaitForSeconds(1.2f);
		lockOpration = false;
	}

	IEnumerator ButtonClick(int id)
	{
		if(lockOpration) 
			yield break;
		lockOpration = true;
		StartCoroutine(ButtonGray (button[id]));
		
		RunScore score = FindObjectOfType(typeof(RunScore)) as RunScore;
		// Id 0 asks RunScore to reload the scene. Id 1 passes this object so RunScore can close
		// it. The lock is never released here.
		switch (id)
		{
			case 0:
				blackPanel.PlayForward();
				score.SendMessage("Replay_PlayAgain");
			yield break;
			case 1:
				panel.PlayForward();
				score.SendMessage("Replay_Back", this.gameObject);
			yield break;
		}
	}

	IEnumerator ButtonGray(UISprite spr)
	{
		spr.color = Color.gray;
		yield return new WaitForSeconds(0.3f);
		spr.color = Color.white;
	}
}
