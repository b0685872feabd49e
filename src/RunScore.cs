/*
 * Plays the animated quiz result screen and then offers the end-of-game buttons. Init fills the
 * labels, prepares the share texts and starts RunScoreEffects. That coroutine reveals each part in
 * turn by waiting out tween durations, while Update counts the score up whenever runscore is set.
 * ButtonClick(0) starts GameoverButtons, which brings in the buttons and releases lockOpration.
 * Later clicks go back to the menu, replay, or share through LINE, Plurk or Facebook. The Replay
 * dialog calls back through Replay_Back and Replay_PlayAgain.
 */
using UnityEngine;
using System.Collections;

using System.Text;

/// <summary>
/// Inspector references for the score part of the reveal, activated and tweened by RunScoreEffects.
/// </summary>
[System.Serializable]
public class SickScore
{
	public GameObject   sickTitle;
	public TweenAlpha   sickTitle_w;
	
	public TweenPosition titleSub_bk;
	public TweenPosition titleSub;
	
	public GameObject 	sickTime;
	public TweenAlpha 	sickTime_W;
	public UILabel    	lb_sickTime;
	public UILabel    	lb_sicktime_w;
	public TweenAlpha	lb_sicktime_tween;
	
	public GameObject   sickDegree;
	public TweenAlpha   sickDegree_w;
	
	public UILabel        sickScore;
	public UILabel        sickScore_w;
	public TweenAlpha   sickScore_al;
}

/// <summary>
/// References for the comment, character and analysis parts. GameoverButtons tweens the analysis
/// labels.
/// </summary>
[System.Serializable]
public class SickComment
{
	public GameObject   	redPart;
	public TweenAlpha  		redPart_w;
	public UILabel    		lb_comment;
	
	public TweenScale    	yellowPart;
	public GameObject    	yellowPart_text;
	public TweenAlpha  		yellowPart_text_w;
	
	public UITweener[] 		sickGirl = new UITweener[2];
	public UITweener[]      popup	 = new UITweener[2];
	internal GameObject[]   bigWord  = new GameObject[2];
	
	public TweenAlpha[]		analysis = new TweenAlpha[2];
}


/// <summary>
/// Result-screen buttons. GameoverButtons enables their colliders after the last button tween
/// finishes.
/// </summary>
[System.Serializable]
public class SickGameOver
{
	public GameObject    	btnBack;
	public TweenAlpha    	btnBack_W;
	
	public GameObject    	btnAgain;
	public TweenAlpha    	btnAgain_W;
	
	public GameObject   	btnLine;
	public TweenAlpha    	btnLine_W;
	
	public GameObject   	btnTwitter;
	public TweenAlpha    	btnTwitter_W;
	
	public GameObject    	btnFB;
	public TweenAlpha    	btnFB_W;
	public TweenPosition	btnFB_W_Pos;
	
	public UITweener[]  	touchScreen	= new UITweener[2];
}
public class RunScore : MonoBehaviour
{
	
	public TweenAlpha bkGround;
	public UITexture  guyPic;
	public TweenScale background;
	
	public Texture2D[]			guys = new Texture2D[5];
	public SickScore			sickScore;
	public SickComment			sickComment;	
	public SickGameOver			sickGameover;
	/// <summary>
	/// Score after the digit adjustment in Init. Update counts up to it, and the final label shows
	/// it padded to three digits.
	/// </summary>
	int Show_sickScore;	
	/// <summary>
	/// Progress from 0 to 1, advanced by frame time, so the count-up lasts about one second.
	/// </summary>
	float _lerp;			
	bool runscore;
	
	Transform uiRoot;
	
	public UITexture[]          bigtext = new UITexture[2];
	public AudioClip[] 			soundEffe 	= new AudioClip[3];
	/// <summary>
	/// Starts true and blocks buttons 1 to 5 until GameoverButtons finishes. Each accepted click
	/// sets it again.
	/// </summary>
	bool lockOpration = true;

	/// <summary>
	/// Share payload: analysis title, analysis text, picture URL and a random caption line.
	/// FacebookSocial reads it in this order.
	/// </summary>
	private string[] shareInfo = new string[4];
	private string	 offical	= "https://play.google.com/store/apps/details?id=com.renvevel.sickgame";
	internal void Init(int sick,int score, string comment, string analysTitle, string analysText, string fbPic, Transform root)
	{
		uiRoot = root;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			offical = "http://itunes.apple.com/app/id583798880";
		Show_sickScore = score;
		// A hundreds or tens digit of 1 is bumped to 2. For example, 115 becomes 215, and its tens
		// digit of 1 then makes it 225; 42 stays 42.
		if(Show_sickScore / 100 == 1 )	Show_sickScore += 100;
		if(Show_sickScore /  10 % 10 == 1 ) Show_sickScore += 10;
	
		// RunScoreEffects later compares this text with "5".
		sickScore.lb_sickTime.text = sickScore.lb_sicktime_w.text = sick.ToString();

		sickComment.lb_comment.text = comment;
		
		sickComment.analysis[0].GetComponent<UILabel>().text = analysTitle;
		sickComment.analysis[1].GetComponent<UILabel>().text = analysText;

		string[] Tmp = new string[]{"測出結果的瞬間...我傻了....",
									"屁咧，到底是誰這麼天才? ><",
									"看到結果這樣，整個驚呆了...",
									"不測還好，測了... 超囧",
									"有誰可以推薦心理診療所?",
									"哇咧，測成這樣誰還敢出門阿....",
									"誰可以告訴我怎麼會這個樣子??",
									"打死我都不相信啦....(翻桌)",
									"這個測驗太有病了，而且超-X-準!?",
									"你騙我!!你騙我!!.... (打滾中)"};
		shareInfo [0] = analysTitle;
		shareInfo [1] = analysText;
		// fbPic names the picture file, so "7" gives b7.jpg.
		shareInfo [2] = string.Format ("http://www.quizsite.example/BigWord/b{0}.jpg", fbPic);
		// Picks one of the ten caption lines at random. Integer Random.Range excludes the upper
		// bound.
		shareInfo [3] = Tmp [Random.Range (0, Tmp.Length)];

		// Started last, so every label set above is in place before the first reveal.
		StartCoroutine("RunScoreEffects");
	}
	
	/// <summary>
	/// Counts the score label up from 0 while runscore is true. For example, a score of 42 shows
	/// ".021" halfway through.
	/// </summary>
	void Update()
	{
		if(!runscore) return;
		
		if (_lerp < 1)
		{
			_lerp += Time.deltaTime;
			_lerp = Mathf.Clamp01(_lerp);
			
			int temp = Mathf.FloorToInt(Mathf.Lerp(0f, Show_sickScore, _lerp));
			sickScore.sickScore.text = "." + temp.ToString().PadLeft(3, '0');
			
			// Clamp01 makes progress reach exactly 1, which ends the count.
			if(_lerp == 1)
				runscore = false;
		}
	}
	
	/// <summary>
	/// Grants the one-minute item after two minutes on this screen. It is started only when
	/// SickGame reports the item is ready.
	/// </summary>
	IEnumerator GetItemTimer()
	{
		yield return new WaitForSeconds(120f);
		audio.PlayOneShot(soundEffe[5]);
		SickGame.GetItem((int)Item.kStrongOneMin);
	}
	/// <summary>
	/// Each step waits for the tween it started, so the parts appear one after another. Shortening
	/// or reordering a wait makes parts overlap.
	/// </summary>
	IEnumerator RunScoreEffects ()
	{
		if(SickGame.ReadyGetItem((int)Item.kStrongOneMin))
			StartCoroutine ("GetItemTimer");

		audio.Play();
		sickScore.sickTitle.SetActive(true);
		sickScore.sickTitle_w.PlayForward();
		
		background.gameObject.SetActive(true);
		background.PlayForward();
		yield return new WaitForSeconds( sickScore.sickTitle_w.delay + sickScore.sickTitle_w.duration );
		
		audio.PlayOneShot(soundEffe[3]);
		sickScore.titleSub_bk.gameObject.SetActive(true);
		sickScore.titleSub_bk.PlayForward();
		yield return new WaitForSeconds(0.25f);
		sickScore.titleSub.gameObject.SetActive(true);
		sickScore.titleSub.PlayForward();
		yield return new WaitForSeconds( sickScore.titleSub.duration );
		
		audio.PlayOneShot(soundEffe[3]);
		if(SickGame.gametype == GameType.DailyTest)
		{
			// In the daily test, a sick count of exactly 5 grants the random-score item when that
			// item is ready.
			if(SickGame.ReadyGetItem((int)Item.kRandomScore) && sickScore.lb_sickTime.text == "5")
			{
				audio.PlayOneShot(soundEffe[5]);
				SickGame.GetItem((int)Item.kRandomScore);
			}
		}
		sickScore.sickTime.SetActive(true);
		sickScore.lb_sickTime.gameObject.SetActive(true);
		sickScore.sickTime_W.PlayForward();
		sickScore.lb_sicktime_tween.PlayForward();
		yield return new WaitForSeconds( sickScore.sickTime_W.duration );
		
		audio.PlayOneShot(soundEffe[3]);
		sickScore.sickDegree.SetActive(true);
		sickScore.sickDegree_w.PlayForward();
		yield return new WaitForSeconds( sickScore.sickDegree_w.duration );
		
		audio.PlayOneShot(soundEffe[3]);
		sickScore.sickScore.gameObject.SetActive(true);
		sickScore.sickScore_w.gameObject.SetActive(true);
		sickScore.sickScore_al.PlayForward();
		
		yield return new WaitForSeconds(sickScore.sickScore_al.duration);
		// Lets Update count for 1.1 seconds, then forces the final text for both labels even if
		// the count-up has not ended.
		runscore = true;
		
		audio.PlayOneShot(soundEffe[2]);
		yield return new WaitForSeconds(1.1f);
		
		audio.PlayOneShot(soundEffe[3]);
		runscore = false;
		sickScore.sickScore.text = sickScore.sickScore_w.text = "." + Show_sickScore.ToString().PadLeft(3, '0');
		
		sickScore.sickScore_al.ResetToBeginning();
		sickScore.sickScore_al.PlayForward();
		yield return new WaitForSeconds(sickScore.sickScore_al.duration);
		
		// Picks one of the textures at random and sizes the texture to its pixels.
		guyPic.mainTexture = guys [Random.Range (0, guys.Length)];
		guyPic.MakePixelPerfect();
		sickComment.sickGirl[0].PlayForward();
		yield return new WaitForSeconds(sickComment.sickGirl[0].duration+sickComment.sickGirl[1].duration);
		
		audio.PlayOneShot(soundEffe[3]);
		sickComment.redPart.SetActive(true);
		sickComment.redPart_w.PlayForward();
		yield return new WaitForSeconds(sickComment.redPart_w.duration);
		
		sickComment.lb_comment.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		sickComment.yellowPart.gameObject.SetActive(true);
		sickComment.yellowPart.PlayForward();
		yield return new WaitForSeconds(0.2f);
		
		audio.PlayOneShot(soundEffe[3]);
		sickComment.yellowPart_text.SetActive(true);
		sickComment.yellowPart_text_w.PlayForward();
		yield return new WaitForSeconds(sickComment.yellowPart_text_w.duration);
		
		sickComment.popup[0].gameObject.SetActive(true);
		sickComment.popup[0].PlayForward();
		sickComment.popup[1].PlayForward();
		yield return new WaitForSeconds(sickComment.popup[0].duration+0.2f);
		
		// Both bigtext waits use bigtext[0]'s tweener durations, so it needs at least two
		// tweeners.
		UITweener[] tweener = bigtext[0].GetComponents<UITweener>();
		bigtext[0].gameObject.SetActive(true);;
		audio.PlayOneShot(soundEffe[4]);
		yield return new WaitForSeconds (tweener[0].duration);

		audio.PlayOneShot(soundEffe[4]);
		bigtext[1].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(tweener[0].duration + tweener[1].duration);
		
		sickGameover.touchScreen[0].PlayForward();
		yield return new WaitForSeconds(sickGameover.touchScreen[0].duration);
		sickGameover.touchScreen[1].PlayForward();
		sickGameover.touchScreen[0].collider.enabled = true;
	}

	/// <summary>
	/// Id 0 starts GameoverButtons without checking the lock. Ids 1 to 5 are back, again, LINE,
	/// Plurk and Facebook. Each takes the lock, flashes its button grey for 0.2 seconds, then acts
	/// after another 0.5 seconds.
	/// </summary>
	IEnumerator ButtonClick(int id)
	{
		switch (id)
		{
			case 0:
				StartCoroutine ("GameoverButtons");
				yield break;
			case 1: case 2: case 3: case 4: case 5:
				if(lockOpration) 
					yield break;
				lockOpration = true;
				
				UISprite spr = null;
				switch( id )
				{
					case 1:
						spr = sickGameover.btnBack.GetComponent<UISprite>();
						audio.Stop();audio.PlayOneShot (soundEffe[0]);
						break;
					case 2:
						spr = sickGameover.btnAgain.GetComponent<UISprite>();
						// Until anything has been shared, Again opens the Replay dialog instead of
						// reloading. The lock stays taken until Replay_Back releases it or the
						// scene reloads.
						if( PlayerPrefs.GetInt("Sick_Shared",0) == 0)
						{
							audio.PlayOneShot (soundEffe[0]);
							spr.color = Color.gray;
							yield return new WaitForSeconds(0.2f);
							spr.color = Color.white;
							
							GameObject clone = null;
							// Yielding the new object only waits one frame before it is parented
							// under the UI root.
							yield return clone   = Instantiate(Resources.Load("Game/Replay")) as GameObject;
							
							clone.transform.parent = uiRoot;
							clone.transform.localScale = Vector3.one;
							clone.transform.localPosition = Vector3.zero;
							clone.SetActive(true);
							
							yield break;
						}else
						{
							audio.Stop();audio.PlayOneShot (soundEffe[0]);;
						}
						break;
					case 3:
						if(GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("[分享] Line");
						spr = sickGameover.btnLine.GetComponent<UISprite>();
						audio.PlayOneShot (soundEffe[3]);
						break;
					case 4:
						if(GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("[分享] Plurk");
						spr = sickGameover.btnTwitter.GetComponent<UISprite>();
						audio.PlayOneShot (soundEffe[3]);
						break;
					case 5:
						if(GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("[分享] Facebook");
						spr = sickGameover.btnFB.GetComponent<UISprite>();
						audio.PlayOneShot (soundEffe[3]);
						break;
				}

				spr.color = Color.gray;
				yield return new WaitForSeconds(0.2f);
				spr.color = Color.white;
				
				yield return new WaitForSeconds(0.5f);
				switch( id )
				{
					case 1:
						bkGround.PlayForward();
						yield return new WaitForSeconds(bkGround.duration);
						// Without the full version and with no item event shown, mobile players go
						// through SickGame.ShowADCheck. All others return to Menu.
						if(PlayerPrefs.GetInt("Sick_FullVersion") == 0 && !SickGame.ShowItemEvent())
						{
							if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
								SickGame.ShowADCheck(uiRoot);
							else
								Application.LoadLevel("Menu");
						}
						else
						{
							Application.LoadLevel("Menu");
						}
						break;
					case 2:
						Application.LoadLevel(Application.loadedLevelName);
						break;
					case 3:
						// The message is the prefixed analysis title and the caption, each
						// URL-escaped as UTF-8, plus the store link, joined by %0A line breaks.
						string LineMsg = string.Format ("{0}%0A{1}%0A{2}", WWW.EscapeURL ("我今日的病測結果:"+shareInfo[0], System.Text.Encoding.UTF8)
						                                , WWW.EscapeURL (shareInfo[3], System.Text.Encoding.UTF8), offical);
						string urlLine =string.Format("http://line.naver.jp/R/msg/text/?{0}",LineMsg);
						Application.OpenURL(urlLine);
						// Marking a share makes the Again button reload directly instead of
						// opening the Replay dialog.
						PlayerPrefs.SetInt("Sick_Shared",1);
						lockOpration = false;
						break;
					case 4:
						string twitterMsg = string.Format ("{0}%0A{1}%0A{2}", WWW.EscapeURL ("我今日的病測結果:"+shareInfo[0], System.Text.Encoding.UTF8)
						                                  , WWW.EscapeURL (shareInfo[3], System.Text.Encoding.UTF8), offical);
						string urlTwitter =string.Format("http://www.plurk.com/m?content={0}&qualifier=shares",twitterMsg);
						Application.OpenURL(urlTwitter);
						PlayerPrefs.SetInt("Sick_Shared",1);
						lockOpration = false;
						break;
					case 5:
						// FacebookSocial records the share itself and removes itself when the post
						// finishes.
						FacebookSocial fb = this.gameObject.AddComponent<FacebookSocial>();
						fb.Init(shareInfo);

						lockOpration = false;
						break;
				}
			yield break;
		}
	}

	/// <summary>
	/// Hides the touch area, replays the big text fade, tweens the analysis labels, then brings in
	/// the five buttons one by one.
	/// </summary>
	IEnumerator GameoverButtons()
	{
		sickGameover.touchScreen[0].gameObject.SetActive( false );
		audio.PlayOneShot(soundEffe[1]);
		TweenAlpha[] ta = new TweenAlpha[]{bigtext[0].GetComponent<TweenAlpha>(), bigtext[1].GetComponent<TweenAlpha>()};
		ta[0].ResetToBeginning();
		ta[0].PlayForward();
		ta[1].ResetToBeginning();
		ta[1].PlayForward();
		yield return new WaitForSeconds(ta[0].duration);
		
		sickComment.analysis[0].PlayForward();
		sickComment.analysis[1].PlayForward();
		
		yield return new WaitForSeconds(sickComment.analysis[0].duration);
		audio.PlayOneShot(soundEffe[3]);
		sickGameover.btnBack.SetActive(true);
		sickGameover.btnBack_W.PlayForward();
		
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(soundEffe[3]);
		sickGameover.btnAgain.SetActive(true);
		sickGameover.btnAgain_W.PlayForward();

		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(soundEffe[3]);
		sickGameover.btnLine.SetActive(true);
		sickGameover.btnLine_W.PlayForward();
		
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(soundEffe[3]);
		sickGameover.btnTwitter.SetActive(true);
		sickGameover.btnTwitter_W.PlayForward();
		
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(soundEffe[3]);
		sickGameover.btnFB.SetActive(true);
		sickGameover.btnFB_W.PlayForward();
		sickGameover.btnFB_W_Pos.PlayForward();
		
		yield return new WaitForSeconds(sickGameover.btnFB_W_Pos.duration);
		// Colliders and the lock open only after the last button tween, so no button acts while
		// still moving.
		sickGameover.btnBack.collider.enabled = true;
		sickGameover.btnAgain.collider.enabled = true;
		sickGameover.btnLine.collider.enabled = true;
		sickGameover.btnTwitter.collider.enabled = true;
		sickGameover.btnFB.collider.enabled = true;
		
		lockOpration = false;
	}

	/// <summary>
	/// Called by the Replay dialog's back button. It closes the dialog after 0.3 seconds and frees
	/// the buttons again.
	/// </summary>
	IEnumerator Replay_Back(GameObject replay)
	{
		audio.PlayOneShot(soundEffe[1]);
		yield return new WaitForSeconds(0.3f);
		Destroy(replay);
		lockOpration = false;
	}

	/// <summary>
	/// Called by the Replay dialog's play-again button. It stops the music, plays the click and
	/// reloads the scene one second later.
	/// </summary>
	IEnumerator Replay_PlayAgain()
	{
		audio.Stop();
		audio.PlayOneShot(soundEffe[0]);
		yield return new WaitForSeconds(1f);
		Application.LoadLevel( Application.loadedLevelName );
	}
}
