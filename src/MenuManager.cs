/*
 * Runs the title menu. It loads a background, plays a timed intro, and routes button ids to mode
 * changes, subpages, item pages, purchase pages or scene loads. MenuBotton holds the menu widgets,
 * and each of its steps starts tweens and returns a duration in seconds. MenuManager's coroutines
 * pass that duration to WaitForSeconds, so the steps run one after another. The lockOpration flag
 * is true from startup and makes ButtonClick ignore input while a sequence runs. Sequences that
 * open a page leave it set until CloseItemShowPage, BackMainMenu or CancelPurchaseAndBack clears
 * it. Progress is kept in PlayerPrefs keys.
 */
using UnityEngine;
using System;
using System.Collections;
[System.Serializable]
public class MenuBotton {
	public UISprite[] displayButton=new UISprite[3];
	public TweenPosition fadeinEffe,fadeinBack;
	public UISprite[] smalltitle=new UISprite[2];
	public TweenPosition smalltitleMove;
	public UISprite mainButton;
	/// <summary>
	/// Selected mode, kept in 0..2 by ButtonMoveOut's wraparound. MainButtonClick maps 0, 1 and 2
	/// to its three modes, and ButtonMoveIn builds sprite names from buttonID+1.
	/// </summary>
	public int buttonID;
	public UISprite[] arrow=new UISprite[2];
	//0~1 Init;2~3 Finished;
	public UITweener[] arrowTweener=new UITweener[4];
	public TweenPosition[] arrowMove=new TweenPosition[2];
	public TweenPosition[] mainMuttonMove=new TweenPosition[2];
	public UITweener[] toolButton=new UITweener[4];
	public TweenAlpha[] circle=new TweenAlpha[3];
	/// <summary>
	/// Resets the selection to mode 0 and shows the blurred first button with the two side buttons
	/// while fadeinEffe plays.
	/// </summary>
	internal float DisplayButtonInit(){
		buttonID=0;
		fadeinEffe.gameObject.SetActive(true);
		fadeinEffe.ResetToBeginning();
		fadeinBack.ResetToBeginning();
		displayButton[0].spriteName="main_startBtn_1blur";
		displayButton[1].gameObject.SetActive(true);
		displayButton[2].gameObject.SetActive(true);
		fadeinEffe.PlayForward();
		return fadeinEffe.duration;
	}
	internal float DisplayButtonBack(){
		displayButton[1].gameObject.SetActive(false);
		displayButton[2].gameObject.SetActive(false);
		displayButton[0].spriteName="main_startBtn_1";
		fadeinBack.PlayForward();
		return fadeinBack.duration;
	}
	/// <summary>
	/// Hides the fade-in object and shows the real main button, then fades in and moves the small
	/// title. The wait is the move's duration.
	/// </summary>
	internal float SmallTitleFadin(){
		mainButton.gameObject.SetActive(true);
		fadeinEffe.gameObject.SetActive(false);
		UITweener tweener=smalltitle[1].GetComponent<TweenAlpha>();
		tweener.ResetToBeginning();
		tweener.PlayForward();
		smalltitleMove.ResetToBeginning();
		smalltitleMove.PlayForward();
		return smalltitleMove.duration;
	}
	internal float ArrorFadeIn(){
		arrow[0].color=arrow[1].color=Color.gray;
		foreach(UITweener tweener in arrowTweener){
			tweener.ResetToBeginning();
		}
		arrow[0].transform.localScale=Vector3.one;
		// A scale of -1 on every axis turns the second arrow to face the opposite way from the
		// first.
		arrow[1].transform.localScale=-Vector3.one;
		foreach(TweenPosition pos in arrowMove){
			pos.ResetToBeginning();
			pos.PlayForward();
		}
		circle[0].transform.parent.gameObject.SetActive(true);
		return arrowMove[0].duration;
	}
	internal float ArrorFadeInFinished(){
		arrow[0].color=arrow[1].color=Color.white;
		foreach(UITweener tweener in arrowTweener){
			tweener.PlayForward();
		}
		foreach(UITweener tweener in toolButton){
			tweener.ResetToBeginning();
		}
		toolButton[0].PlayForward();
		toolButton[1].PlayForward();
		// Returns half of toolButton[0]'s duration, so MenuFadeIn starts buttons 2 and 3 while 0
		// and 1 are only midway through.
		return toolButton[0].duration/2f;
	}

	/// <summary>
	/// id is -1 or 1. With id 1 the current button slides to x -350, the next one enters from x
	/// 100, and ButtonMoveInBack settles it toward x -20. With id -1 the signs flip. buttonID
	/// wraps, so 2+1 becomes 0 and 0-1 becomes 2.
	/// </summary>
	internal float ButtonMoveOut(int id){
		mainButton.spriteName+="blur";
		mainMuttonMove[0].ResetToBeginning();
		mainMuttonMove[0].to=new Vector3(-350*id,480,0);
		mainMuttonMove[1].from=new Vector3(100*id,480,0);
		mainMuttonMove[2].to=new Vector3(-20*id,480,0);
		buttonID+=id;
		if(buttonID<0)buttonID=2;
		if(buttonID>2)buttonID=0;
		UITweener tweener=smalltitle[1].GetComponent<TweenAlpha>();
		TweenAlpha maintweener=mainButton.GetComponent<TweenAlpha>();
		tweener.PlayReverse();
		smalltitleMove.PlayReverse();
		mainMuttonMove[0].PlayForward();
		maintweener.PlayForward();
		// Only the circle for the new selection plays forward; the other two play in reverse.
		for(int i=0;i<3;i++){
			if(i==buttonID)circle[i].PlayForward();
			else circle[i].PlayReverse();
		}
		
		return mainMuttonMove[0].duration;
	}
	internal float ButtonMoveIn(){
		mainButton.gameObject.SetActive(false);
		mainMuttonMove[0].enabled=false;
		// Sprite names come from the new selection. For example, buttonID 2 gives
		// "main_startBtn_3blur", "main_title_3" and "main_title_3w".
		mainButton.spriteName=string.Format("main_startBtn_{0}blur",buttonID+1);
		smalltitle[0].spriteName=string.Format("main_title_{0}",buttonID+1);
		smalltitle[1].spriteName=string.Format("main_title_{0}w",buttonID+1);
		UITweener tweener=smalltitle[1].GetComponent<TweenAlpha>();
		tweener.PlayForward();
		smalltitleMove.PlayForward();
		TweenAlpha maintweener=mainButton.GetComponent<TweenAlpha>();
		maintweener.PlayReverse();
		mainButton.gameObject.SetActive(true);
		mainMuttonMove[1].ResetToBeginning();
		mainMuttonMove[1].PlayForward();
		return mainMuttonMove[1].duration;
	}
	internal float ButtonMoveInBack(){
		mainMuttonMove[1].enabled=false;
		// Drops the "blur" suffix so the settled button shows its sharp sprite.
		mainButton.spriteName=mainButton.spriteName.Replace("blur",string.Empty);
		mainMuttonMove[1].enabled=false;
		mainMuttonMove[2].ResetToBeginning();
		mainMuttonMove[2].PlayForward();
		return mainMuttonMove[2].duration;
	}
}
public class MenuManager : MonoBehaviour {
	public MenuBotton menuButton;
	public AudioClip[] soundEffe;
	/// <summary>
	/// PlayReverse hides the menu content and PlayForward shows it again. Its duration is used as
	/// the wait around every page switch.
	/// </summary>
	public TweenAlpha translator;//Main Menu Child object Controll
	public Transform uiRoot;
	public Camera cam;
	public GameObject mainmenu;
	private GameObject bg;
	/// <summary>
	/// Also holds the purchase page opened by MainButtonClick. BackMainMenu and
	/// CancelPurchaseAndBack destroy whatever it refers to.
	/// </summary>
	private GameObject subPage;//Settings,Question;
	private TweenAlpha qurchaseTip;
	/// <summary>
	/// Filled in Start only when BG1 is loaded. Entries 0..8 answer to ids 11..19, and entry 9 is
	/// shown or hidden by the item logic.
	/// </summary>
	private UISprite[] itemSpr=new UISprite[10];
	private bool lockOpration=true;
	public Transform BgParent;
	
	/// <summary>
	/// Counts consecutive presses of id 1 toward the HateApe item.
	/// </summary>
	private int rightNum;
	// Use this for initialization
	IEnumerator Start () {
		int itemNum=PlayerPrefs.GetInt("Sick_itemNum");
		if(itemNum<10)
		{
			// With fewer than 10 items, BG1 is used. Each of its 10 items has its ButtonClick
			// target pointed at this object and its sprite cached.
			yield return bg=Instantiate(Resources.Load("Menu/BG1")) as GameObject;
			BG1 bgsetter=bg.GetComponent<BG1>();
			for(int i=0;i<10;i++){
				bgsetter.items[i].GetComponent<ButtonClick>().target=transform;
				itemSpr[i]=bgsetter.items[i].GetComponent<UISprite>();
			}
		}
		else yield return bg=Instantiate(Resources.Load("Menu/BG2")) as GameObject;
		bg.transform.parent=BgParent;
		bg.transform.localScale=Vector3.one;
		bg.transform.localPosition=Vector3.zero;
		bg.SetActive(true);
		
		// Withholds the newest item until it has been shown. For example, itemNum 5 with
		// Sick_itemShown 0 sends SetItem(4). itemNum 9 with the flag set to 1 sends 10.
		if((itemNum>0)&&(itemNum<10)){
			int showed=PlayerPrefs.GetInt("Sick_itemShown");
			if((itemNum==9)&&(showed==1))itemNum=10;
			else if(showed==0)itemNum--;
			bg.SendMessage("SetItem",itemNum);
		}
		if(Application.platform==RuntimePlatform.IPhonePlayer||Application.platform==RuntimePlatform.Android)SickGame.aSource=audio;
		audio.Play();
		translator.PlayForward();
		// Started by name, so it runs alongside the rest of Start rather than being awaited.
		StartCoroutine("MenuFadeIn");
	}
	IEnumerator ShowItem(){
		GameObject clone=null;
		yield return clone=Instantiate(Resources.Load("Menu/ColleSystem")) as GameObject;
		clone.transform.parent=uiRoot;
		clone.transform.localScale=Vector3.one;
		clone.transform.localPosition=Vector3.zero;
		clone.SetActive(true);
		// -1 asks the collection page for its default item, while ShowItemWithNum passes a
		// specific item number.
		clone.SendMessage("Collec_ShowItem",-1);
	}
	IEnumerator ShowItemWithNum(int id){
		GameObject clone=null;
		yield return clone=Instantiate(Resources.Load("Menu/ColleSystem")) as GameObject;
		clone.transform.parent=uiRoot;
		clone.transform.localScale=Vector3.one;
		clone.transform.localPosition=Vector3.zero;
		clone.SetActive(true);
		clone.SendMessage("Collec_ShowItem",id);
	}
	/// <summary>
	/// Plays the item-reveal effect on the background without error if bg has no ShowItem receiver.
	/// It then records the item as shown, so the next Start no longer decrements itemNum.
	/// </summary>
	IEnumerator CloseItemShowPage(GameObject obj){
		Destroy(obj);
		int itemNum=PlayerPrefs.GetInt("Sick_itemNum");
		audio.PlayOneShot(soundEffe[3]);
		bg.SendMessage("ShowItem",itemNum,SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.SetInt("Sick_itemShown",1);
		yield return new WaitForSeconds(1f);
		yield return Resources.UnloadUnusedAssets();
		// itemNum 9 only occurs under BG1, so itemSpr[9] has been filled here.
		if(itemNum==9){
			itemSpr[9].gameObject.SetActive(true);
		}
		lockOpration=false;
	}
	IEnumerator CloseItemShowPage_Unauto(GameObject obj){
		Destroy(obj);
		yield return Resources.UnloadUnusedAssets();
		lockOpration=false;
	}
	//Main Crouitine
	IEnumerator MenuFadeIn(){
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(menuButton.DisplayButtonInit());
		yield return new WaitForSeconds(menuButton.DisplayButtonBack());
		yield return new WaitForSeconds(menuButton.SmallTitleFadin());
		yield return new WaitForSeconds(menuButton.ArrorFadeIn());
		yield return new WaitForSeconds(menuButton.ArrorFadeInFinished());
		menuButton.toolButton[2].PlayForward();
		menuButton.toolButton[3].PlayForward();
		yield return new WaitForSeconds(menuButton.toolButton[2].duration);
		// If an item event is pending, the collection page opens and the lock stays set until that
		// page closes.
		if(SickGame.ShowItemEvent()){
			SickGame.showAD=false;
			StartCoroutine("ShowItem");
		}else lockOpration=false;
	}
	void ButtonClick(int id){
		if(lockOpration)return ;
		lockOpration=true;
		// While HateApe is obtainable, each id 1 press adds one and any other id resets the count
		// to 0. The item is granted when the count reaches exactly 20.
		if(SickGame.ReadyGetItem(SickItem.HateApe)){
			if(id==1){
				if(id<20)rightNum++;
				if(rightNum==20){
					audio.PlayOneShot(soundEffe[2]);
					SickGame.GetItem(SickItem.HateApe);
				}
			}else rightNum=0;
		}
		// Ids: 0 is the main button, -1 and 1 are the arrows, 2 is the question list, 3 is
		// settings, 11..19 are background items, and 20 is stage clear.
		switch(id){
		case 0:
			StartCoroutine("MainButtonClick");
		break;
		case -1:
		case 1:
			StartCoroutine("MainBtnFadeOut",id);
		break;
		case 2:
			StartCoroutine("SpriteGray",menuButton.toolButton[0].GetComponent<UISprite>());
			StartCoroutine("ShowSubpage",id);
		break;
		case 3:
			StartCoroutine("SpriteGray",menuButton.toolButton[2].GetComponent<UISprite>());
			StartCoroutine("ShowSubpage",id);
		break;
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
			StartCoroutine("ItemClick",id);
		break;
		case 20:
			StartCoroutine("StageClear");
		break;
		}
	}
	/// <summary>
	/// Saving 10 items makes the next Start load BG2. The lock is never released here because the
	/// scene reloads after the movie.
	/// </summary>
	IEnumerator StageClear(){
				audio.Stop();
				audio.PlayOneShot(soundEffe[1]);
				PlayerPrefs.SetInt("Sick_itemNum",10);
				itemSpr[9].gameObject.SetActive(false);
				translator.PlayReverse();
				yield return new WaitForSeconds(translator.duration);
				yield return new WaitForSeconds(1f);
				Handheld.PlayFullScreenMovie("GameClear.mp4",Color.black,FullScreenMovieControlMode.Hidden);
				Application.LoadLevel(Application.loadedLevelName);
	}
	IEnumerator ItemClick(int id){
		audio.PlayOneShot(soundEffe[1]);
		// Id 11 flashes itemSpr[0] and opens item number 1, and so on up to id 19 and item 9.
		StartCoroutine("SpriteGray",itemSpr[id-11]);
		yield return new WaitForSeconds(0.2f);
		StartCoroutine("ShowItemWithNum",id-10);
	}
	IEnumerator ShowSubpage(int id){
		audio.PlayOneShot(soundEffe[1]);
		translator.PlayReverse();
		yield return new WaitForSeconds(translator.duration);
		mainmenu.SetActive(false);
		switch(id){
		case 2:
			yield return subPage=Instantiate(Resources.Load("Menu/QuestionList")) as GameObject;
			
		break;
		case 3:
			// Free players get the Settings page and full-version players get Settings_FullVer.
			if(PlayerPrefs.GetInt("Sick_FullVersion")==0)yield return subPage=Instantiate(Resources.Load("Menu/Settings")) as GameObject;
			else yield return subPage=Instantiate(Resources.Load("Menu/Settings_FullVer")) as GameObject;
		break;
		}
		// Sent without DontRequireReceiver, so the page is expected to handle SetCamera. Init is
		// only sent after the fade-in finishes.
		subPage.SendMessage("SetCamera",cam);
		subPage.transform.parent=uiRoot;
		subPage.transform.localScale=Vector3.one;
		subPage.transform.localPosition=Vector3.zero;
		translator.PlayForward();
		yield return new WaitForSeconds(translator.duration);
		subPage.SendMessage("Init");
	}
	IEnumerator MainButtonClick(){
		switch(menuButton.buttonID){
		case 0:
			SickGame.gametype=GameType.DailyTest;
		break;
		case 1:
			// Personality mode needs LifeModeCheck. Otherwise the life purchase page opens, the
			// coroutine exits with the lock still set, and Buy_Life's back button leads to
			// CancelPurchaseAndBack.
			if(!LifeModeCheck()){
				audio.PlayOneShot(soundEffe[1]);
				yield return subPage=Instantiate(Resources.Load("Menu/LifePurchasePage")) as GameObject;
				subPage.transform.parent=uiRoot;
				subPage.transform.localScale=Vector3.one;
				subPage.transform.localPosition=Vector3.zero;
				subPage.SetActive(true);
				yield break;
			}else SickGame.gametype=GameType.PersonalityTest;
		break;
		case 2:
			if(SickGame.ReadyGetItem(SickItem.PromiseBigBoss)){
				audio.PlayOneShot(soundEffe[2]);
				SickGame.GetItem(SickItem.PromiseBigBoss);
			}
			// The PromiseBigBoss item is granted before the full-version check, so it can be
			// earned even when the purchase page opens.
			if(!GenrealModeCheck()){
				audio.PlayOneShot(soundEffe[1]);
				yield return subPage=Instantiate(Resources.Load("Menu/GenrealPurchasePage")) as GameObject;
				subPage.transform.parent=uiRoot;
				subPage.transform.localScale=Vector3.one;
				subPage.transform.localPosition=Vector3.zero;
				subPage.SetActive(true);
				yield break;
			}else SickGame.gametype=GameType.GenealogyTest;
		break;
		}
		menuButton.arrow[0].gameObject.SetActive(false);
		menuButton.arrow[1].gameObject.SetActive(false);
		translator.PlayReverse();
		audio.Stop();
		audio.PlayOneShot(soundEffe[0]);
		StartCoroutine("SpriteGray",menuButton.mainButton);
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Game");
	}
	/// <summary>
	/// Logs income events as screen views. Ids 0 and 1 have fixed titles, and any other id is
	/// appended to a fallback title. Nothing is logged when no GoogleAnalytics instance exists.
	/// </summary>
	public void GoogleIncomeLog(int id){
		if(!GoogleAnalytics.instance)return ;
		string title=string.Empty;
		switch(id)
			{
			case 0:
				title="[收入] 內購買成功";
			break;
			case 1:
				title="[收入] 我要支持";
			break;
			default:
				title="[收入] 異常-"+id;
			break;
			}
		GoogleAnalytics.instance.LogScreen(title);
	}
	/// <summary>
	/// Full version always passes. A free player passes only when the stored date is today and
	/// Sick_DailyTestTimes is at least 6. For example, a date of today with 6 tests passes, but
	/// yesterday's date fails.
	/// </summary>
	bool LifeModeCheck(){
		if(PlayerPrefs.GetInt("Sick_FullVersion")==0){
			DateTime dt=System.DateTime.Now;
			// Parses the stored date text; a missing key reads as null, which converts to
			// DateTime.MinValue.
			DateTime lasttest=Convert.ToDateTime(PlayerPrefs.GetString("Sick_DailyTestDate", null));
			if(dt.Date!=lasttest.Date)return false;
			if(PlayerPrefs.GetInt("Sick_DailyTestTimes")<6)return false;
		}
		return true;
	}
	bool GenrealModeCheck(){
		// Passes only when Sick_FullVersion is exactly 1, whereas LifeModeCheck accepts any
		// nonzero value.
		if(PlayerPrefs.GetInt("Sick_FullVersion")!=1){
			return false;
		}
		return true;
	}
	IEnumerator MainBtnFadeOut(int id){
		audio.PlayOneShot(soundEffe[1]);
		// A negative id flashes the left arrow, arrow[0]; otherwise the right arrow, arrow[1],
		// flashes.
		UISprite buttonEnabled=id<0?menuButton.arrow[0]:menuButton.arrow[1];
		StartCoroutine("SpriteGray",buttonEnabled);
		yield return new WaitForSeconds(menuButton.ButtonMoveOut(id));
		yield return new WaitForSeconds(menuButton.ButtonMoveIn());
		yield return new WaitForSeconds(menuButton.ButtonMoveInBack());
		if(SickGame.ShowItemEvent()){
			StartCoroutine("ShowItem");
		}else lockOpration=false;
	}
	/// <summary>
	/// Flashes a sprite gray for 0.2 seconds as press feedback.
	/// </summary>
	IEnumerator SpriteGray(UISprite spr){
		spr.color=Color.gray;
		yield return new WaitForSeconds(0.2f);
		spr.color=Color.white;
	}
	IEnumerator BackMainMenu(){
		translator.PlayReverse();
		yield return new WaitForSeconds(translator.duration);
		Destroy(subPage);
		mainmenu.SetActive(true);
		yield return Resources.UnloadUnusedAssets();
		translator.PlayForward();
		yield return new WaitForSeconds(translator.duration);
		// Sent without DontRequireReceiver, so both background prefabs are expected to handle
		// ReadyEffect.
		bg.SendMessage("ReadyEffect");
		if(SickGame.ShowItemEvent()){
			StartCoroutine("ShowItem");
		}else lockOpration=false;
	}
	/// <summary>
	/// Run on this manager by the purchase pages' MenuBack. It fades subPage through its own
	/// TweenAlpha before destroying it, so subPage must be the purchase page.
	/// </summary>
	internal IEnumerator CancelPurchaseAndBack(){
		TweenAlpha al=subPage.GetComponent<TweenAlpha>();
		al.PlayForward();
		yield return new WaitForSeconds(al.duration);
		Destroy(subPage);
		if(SickGame.ShowItemEvent()){
			StartCoroutine("ShowItem");
		}else lockOpration=false;
	}
}
