/*
 * Runs one quiz session. Start plays an intro clip, sets the question count for the game type,
 * loads a random question list, shows the opening dialogue and then waits for a touch. Each answer
 * goes through ButtonClick, then AnswardButtonClick, which scores it, animates the progress mask
 * and the reaction, and either calls ActiveQuestion for the next question or builds the score
 * screen. The shared lockOpration flag lets only one input flow run at a time. The serializable
 * helper classes below hold the scene references and the per-question state that these coroutines
 * read and change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour{
	
	/// <summary>
	/// System
	/// </summary>
	public SickSystem sickSystem;	
	public QuestionSystem questionSystem;	
	public DialogueSystem dialogue;	
	public FlashEffect flashEffec;	
	public Transform uiroot;	
	public AudioClip[] soundEffects;
	public UISprite btnMenu;	
	/// <summary>
	/// Objects hidden when the score screen replaces the quiz view.
	/// </summary>
	public GameObject[] reset = new GameObject[3];
	GameObject gamemenu;
	
	string inputCode = string.Empty;
	/// <summary>
	/// Starts locked so input is ignored until Start finishes its intro. Whoever takes the lock
	/// later must release it: ActiveQuestion, or the Cancel/Nothing menu buttons.
	/// </summary>
	protected bool lockOpration = true;
	
	/// <summary>
	/// Moves the progress mask toward its target offset. lerp rises by deltaTime*3, so a move from
	/// 0 takes about a third of a second. Once lerp reaches 1 this does nothing until
	/// AnswardButtonClick sets it back to 0.
	/// </summary>
	void FixedUpdate() {
		
		if (sickSystem.lerp >= 1) return;
		
		sickSystem.lerp += Time.deltaTime * 3;
        sickSystem.lerp = Mathf.Clamp01(sickSystem.lerp);			
        sickSystem.mask.clipOffset = Vector2.Lerp(sickSystem.clipOffset[0], sickSystem.clipOffset[1], sickSystem.lerp);
		
	}
	
	IEnumerator Start(){
		
		/// <summary>
		/// Start
		/// </summary>
		yield return flashEffec.flashClip = Instantiate(Resources.Load("FlashEffe/GameStart")) as GameObject;
		flashEffec.flashClip.transform.parent = flashEffec.target;
		flashEffec.flashClip.transform.localPosition = new Vector3(-300, 450, 0);
		audio.PlayOneShot(soundEffects[0]);
		flashEffec.flashClip.GetComponent<GAFMovieClip>().play();
		
		GoogleLevelLog();
		// The wait of 4.3 seconds covers the intro clip, which is then destroyed and its assets
		// released.
		yield return new WaitForSeconds(4.3f);
		
		Destroy(flashEffec.flashClip);
		Resources.UnloadUnusedAssets();
		
		/// <summary>
		/// current game type question num:
		/// DailyTest: 10
		/// PersonalityTest: 20
		/// GenealogyTest: 50
		/// </summary>	
		switch(SickGame.gametype){
			case GameType.DailyTest: questionSystem.quesNumMax = 10; break;
			case GameType.PersonalityTest: questionSystem.quesNumMax = 20; break;
			case GameType.GenealogyTest: questionSystem.quesNumMax = 50; break;
		}
		
		
		/// <summary>
		/// get random question list
		/// </summary>
		QuestionList qList = new QuestionList();
		// The returned list holds the question strings at index 0 and the matching answer strings
		// at index 1. NextQues parses both.
		List<string[]> list = qList.GetQuestions(questionSystem.quesNumMax);
		questionSystem.q = list[0];
		questionSystem.a = list[1];
		
		
		/// <summary>
		/// 播放台詞對話框與BGM
		/// </summary>
		StartDialogue dialo = new StartDialogue();
		StartCoroutine("ShowSickGirl", dialo.GetDialogue());
		audio.Play();
		audio.PlayOneShot(soundEffects[5]);
		// Waits for the girl to slide in and the first dialogue tween to finish, then shows the
		// touch prompt and releases the lock.
		yield return new WaitForSeconds(dialogue.sickgirlMove.duration + dialogue.dialoTween[0].duration);
		
		dialogue.touchScreen.SetActive(true);
		lockOpration = false;
		
	}
	
	/// <summary>
	/// Logs a screen name for the current game type. If no analytics instance exists it returns
	/// without logging. A type outside the three cases logs an empty name.
	/// </summary>
	public void GoogleLevelLog(){
		if(!GoogleAnalytics.instance) return;
		string scrName = string.Empty;
		switch(SickGame.gametype){
			case GameType.DailyTest: scrName = "[關卡] 每日測驗"; break;
			case GameType.PersonalityTest: scrName = "[關卡] 人生測驗"; break;
			case GameType.GenealogyTest: scrName = "[關卡] 祖宗測驗"; break;
		}
		GoogleAnalytics.instance.LogScreen(scrName);
	}
	
	IEnumerator ButtonClick(int id){
		
		// Takes the lock at once, so a second press during any branch below is dropped.
		if(lockOpration) yield break; lockOpration = true;
		switch(id){
			case 0:
			case 1:
			case 2:		
				// 按下了回答
				StartCoroutine("AnswardButtonClick", id);
				break;
			
			case 3:		
				// 按下了船新手勢
				DestroyImmediate(dialogue.touchScreen);
				audio.PlayOneShot(soundEffects[3]);
				foreach(var btn in questionSystem.buttons){btn.buttonScale.collider.enabled = true;}
				HideSickGirl();
				
				// currentQuesID starts at -1, so this first press moves it to 0 before
				// ActiveQuestion reads question 0.
				questionSystem.currentQuesID++;
				yield return null;
				StartCoroutine("ActiveQuestion");
				
				break;
				
			case 4:
				//按下了齒輪
				audio.PlayOneShot(soundEffects[3]);
				// Music is halved while the menu is open. Btn_Cancel or Btn_Nothing restores it to
				// 1.
				audio.volume = 0.5f;
				btnMenu.color = Color.gray;
				yield return new WaitForSeconds(0.2f);
				btnMenu.color = Color.white;
				
				yield return gamemenu = Instantiate(Resources.Load("Game/GameMenu")) as GameObject;
				gamemenu.transform.parent = uiroot;
				gamemenu.transform.localScale = Vector3.one;
				gamemenu.transform.localPosition = Vector3.zero;
				gamemenu.SetActive(true);
				// Progress is shown as answered/total, for example "3/10". The lock stays held
				// while the menu is open.
				gamemenu.SendMessage("SetProgress", string.Format("{0}/{1}", questionSystem.currentQuesID, questionSystem.quesNumMax));
				
				break;
		}

	}
		
	/// <summary>
	/// Every clicked sprite flashes gray. Only the named buttons act, and the default case does
	/// nothing else.
	/// </summary>
	IEnumerator GameMenuClick(UISprite spr){
		
		StartCoroutine(SpriteGray(spr));
		switch(spr.name){
			default: break;
			case "Btn_Back":
				// Back
				audio.Stop();
				// Item 8 is granted when leaving a match, if it is ready. The higher sound plays
				// in that case and the other sound plays otherwise.
				if(SickGame.ReadyGetItem(8)){
					audio.PlayOneShot(soundEffects[7]);
					SickGame.GetItem(8);
				}else{
					audio.PlayOneShot(soundEffects[6]);
				}
				yield return new WaitForSeconds(0.5f);
				Application.LoadLevel("Menu");
				break;
			
			// Btn_Nothing has no body of its own, so it runs the Btn_Cancel code.
			case "Btn_Nothing":
				//沒事
			case "Btn_Cancel":
				//回去
				audio.PlayOneShot(soundEffects[6]);
				audio.volume = 1;
				yield return new WaitForSeconds(0.3f);
				DestroyImmediate(gamemenu);
				yield return Resources.UnloadUnusedAssets();
				// This releases the lock that ButtonClick case 4 took, so answers work again.
				lockOpration = false;
				break;
		}
		
	}
	
	IEnumerator SpriteGray(UISprite spr){
		spr.color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		spr.color = Color.white;
	}
		
	/// <summary>
	/// Handles one answer from button id 0–2. The steps run in order: progress bar, score, saved
	/// best, reaction, then the next question or the final result.
	/// </summary>
	IEnumerator AnswardButtonClick(int id){
		
		if(SickGame.gametype == GameType.DailyTest){
			// Every Daily answer adds its digit, 1 to 3, to inputCode. Contains matches the
			// sequence anywhere in the history, so earlier presses before it do not matter.
			inputCode += (id + 1).ToString();
			if(SickGame.ReadyGetItem(3) && inputCode.Contains("3331112223")){
				audio.PlayOneShot(soundEffects[7]);
				SickGame.GetItem(3);
			}
		}
		
		
		audio.PlayOneShot(soundEffects[5]);
		var spr = questionSystem.buttons[id].buttonScale.GetComponent<UISprite>();
		spr.color = Color.gray;
		yield return new WaitForSeconds(0.2f);
		spr.color = Color.white;
		
		/// <summary>
		/// 計算進度條
		/// </summary>
		sickSystem.lerp = 1;
		// The step uses integer division. With quesNumMax 20 the step is 406/20 = 20, so going
		// from question 4 to question 5 moves the offset y from -326 to -306.
		sickSystem.clipOffset[0] = new Vector2(-280, -406 + (406 / questionSystem.quesNumMax * questionSystem.currentQuesID));
		// Yielding the post-incremented ID waits one frame. From this point currentQuesID counts
		// the answered questions.
		yield return questionSystem.currentQuesID++;
		sickSystem.clipOffset[1] = new Vector2(-280, -406 + (406 / questionSystem.quesNumMax * questionSystem.currentQuesID));
		sickSystem.lerp = 0;
		
		/// <summary>
		/// 計算分數
		/// </summary>
		sickSystem.score += questionSystem._currentScore[id];
		
		/// <summary>
		/// 如果得出了最高分的該題回答，就要存儲這個結果
		/// </summary>
		if(PlayerPrefs.GetInt("Sick_Question" + questionSystem.quesIndex, 0) < questionSystem._currentScore[id])
			PlayerPrefs.SetInt("Sick_Question" + questionSystem.quesIndex, questionSystem._currentScore[id]);
				
		/// <summary>
		/// 如果得滿分趕緊猝死吧!
		/// </summary>
		float dur;
		// A score of 3 counts as a full-marks answer. It advances the block grid, plays the glass
		// and camera effects, and shows a line from the game type's pool.
		if(questionSystem._currentScore[id] == 3){
			
			// 出現灰灰色可愛女
			sickSystem.SetSickBlock();
			// The leave tweens are cut to 0.1 seconds so the question clears at once.
			// ActiveQuestion restores its own durations.
			questionSystem.questionMask.duration = questionSystem.quesPicAlpha.duration = 
				questionSystem.questionPos.duration = dur = 0.1f;
			StartCoroutine(DeactiveQuestion());
			yield return new WaitForSeconds(dur);
			
			// 倒了吧
			audio.PlayOneShot(soundEffects[4]);
			sickSystem.ShowEffe();
			sickSystem.camEffe.ResetToBeginning();
			sickSystem.camEffe.PlayForward();
			
			dialogue.dialoTween[1].GetComponent<UITexture>().color = new Color(1, 0, 0.56f, 0f);
			StartCoroutine("ShowSickGirl", GetSickDialogue(true));
			yield return new WaitForSeconds(sickSystem.glassTween[0].duration);
			HideSickGirl();
			
		}else{
						
			// Range(0,100) gives 0 to 99, so 40 of the 100 values show a normal reaction.
			// Otherwise the question just leaves over one second.
			int s = UnityEngine.Random.Range(0,100);
			if(s >= 60){
				
				questionSystem.questionMask.duration = questionSystem.quesPicAlpha.duration = 
				questionSystem.questionPos.duration = dur = 0.1f;
				StartCoroutine(DeactiveQuestion());
				yield return new WaitForSeconds(dur);
				
				dialogue.dialoTween[1].GetComponent<UITexture>().color = new Color(0, 0f, 0f, 0f);
				StartCoroutine("ShowSickGirl", GetSickDialogue(false));
				yield return new WaitForSeconds(sickSystem.glassTween[0].duration);
				HideSickGirl();
				
			}else{
				StartCoroutine(DeactiveQuestion());
				yield return new WaitForSeconds(1f);
			}
			
		}
		
		
		
		/// <summary>
		/// 如果為最後一題，秀出得分！
		/// </summary>	
		if(questionSystem.currentQuesID >= questionSystem.quesNumMax){
			
			audio.Stop();
			if(SickGame.ReadyGetItem(1)){
				audio.PlayOneShot(soundEffects[7]);
				SickGame.GetItem(1);
			}
			
			yield return flashEffec.flashClip = Instantiate(Resources.Load("FlashEffe/GameOver")) as GameObject;
			flashEffec.flashClip.transform.parent = flashEffec.target;
			flashEffec.flashClip.transform.localPosition = new Vector3(-300, 450, 0);
			audio.PlayOneShot(soundEffects[2]);
			flashEffec.flashClip.GetComponent<GAFMovieClip>().play();
			yield return new WaitForSeconds(2);
			Destroy(flashEffec.flashClip);
			Resources.UnloadUnusedAssets();
			
			GameObject clone = null;
			foreach(var go in reset) go.SetActive(false);
			yield return clone = Instantiate(Resources.Load("Game/RunScore")) as GameObject;
			clone.transform.parent = uiroot;
			clone.transform.localScale = Vector3.one;
			clone.transform.localPosition = Vector3.zero;
			clone.SetActive(true);
			
			// Counts finished Daily runs per calendar day. See the existing note below for how the
			// first run is handled.
			if(SickGame.gametype == GameType.DailyTest){
				System.DateTime dateTime = System.DateTime.Now;
				var today = dateTime.Date;
				// When the stored date is missing, GetString gives its null default and
				// Convert.ToDateTime(null) returns DateTime.MinValue, so the first run takes the
				// reset branch. The date is saved at midnight, so a comparison by day is enough.
				if(today != System.Convert.ToDateTime(PlayerPrefs.GetString("Sick_DailyTestDate", null))){
					PlayerPrefs.SetString("Sick_DailyTestDate", today.ToString("yyyy-MM-dd HH:mm:ss"));
					PlayerPrefs.SetInt("Sick_DailyTestTimes", 1);
				}else{
					PlayerPrefs.SetInt("Sick_DailyTestTimes", PlayerPrefs.GetInt("Sick_DailyTestTimes") + 1);
				}
			}
			
			RunScore run = clone.GetComponent<RunScore>();
			string[] info = null;
			SickAnalysis analys = new SickAnalysis();
			
			int _score = 0;
			// Scales the raw score by a factor for each type. With three points on each question,
			// a full Daily run of 30 gives floor(99.9) = 99, and the displayed score becomes 99*3
			// = 297.
			switch(SickGame.gametype){
				case GameType.DailyTest: 
					PlayerPrefs.SetInt("Sick_LastDailyScore", Mathf.FloorToInt(sickSystem.score * 3.33f));
					info = analys.GetDailyAnalysis(Mathf.FloorToInt(sickSystem.score * 3.33f));
					_score = Mathf.FloorToInt(sickSystem.score * 3.33f) * 3;
					break;
					
				case GameType.PersonalityTest:
					PlayerPrefs.SetInt("Sick_PersonalityScore", Mathf.FloorToInt(sickSystem.score * 1.66f));
					info = analys.GetPersonalityAnalysis(Mathf.FloorToInt(sickSystem.score * 1.66f));
					_score = Mathf.FloorToInt(sickSystem.score * 1.66f) * 5;
					break;
					
				case GameType.GenealogyTest:
					PlayerPrefs.SetInt("Sick_LastGenealogyScore", Mathf.FloorToInt(sickSystem.score * 0.66f));
					info = analys.GetGenealogyAnalysis(Mathf.FloorToInt(sickSystem.score * 0.66f));
					_score = Mathf.FloorToInt(sickSystem.score * 0.66f) * 9;
					break;
			}
						
			// Entries 3 and 4 of the analysis are resource paths for the two big textures. Entries
			// 0, 1, 2 and 5 are passed to Init.
			Texture tex = Resources.Load(info[3]) as Texture;
			// One frame is yielded after each texture is assigned, before MakePixelPerfect sizes
			// them and they are doubled.
			run.bigtext[0].mainTexture = tex; yield return null;
			tex = Resources.Load(info[4]) as Texture;
			run.bigtext[1].mainTexture = tex; yield return null;
			
			run.bigtext[0].MakePixelPerfect();
			run.bigtext[1].MakePixelPerfect();
			run.bigtext[0].transform.localScale = 
			run.bigtext[1].transform.localScale = Vector3.one * 2;
			
			run.Init(sickSystem.sick, _score, info[0], info[1], info[2], info[5], uiroot);
			
			SickGame.showAD = true;
			
		}else{
			StartCoroutine(ActiveQuestion());
		}

	}
	
	/// <summary>
	/// Picks one random character, slides the girl in, then sets the text and plays the dialogue
	/// tweens. The loop restarts only the first entry of sickgirlTweener.
	/// </summary>
	IEnumerator ShowSickGirl(string text){
		dialogue.SetGuys();
		dialogue.sickgirlMove.PlayForward();
		yield return new WaitForSeconds(dialogue.sickgirlMove.duration);
		dialogue.dialo.text = text;
		dialogue.sickgirlMove.enabled = false;
		for(int i=0;i<1;i++){
			dialogue.sickgirlTweener[i].ResetToBeginning();
			dialogue.sickgirlTweener[i].PlayForward();
		}	
		foreach(var d in dialogue.dialoTween) d.PlayForward();
		
	}
	
	/// <summary>
	/// Reverses the slide and the dialogue tweens that ShowSickGirl played forward.
	/// </summary>
	void HideSickGirl(){
		dialogue.sickgirlMove.PlayReverse();
		foreach(var d in dialogue.dialoTween) d.PlayReverse();
	}
	
	/// <summary>
	/// Loads the next question. It fades the old picture out, unloads its texture, loads the new
	/// one by picture ID and resets the panel position. It restores the durations of 0.6 and 0.3
	/// that answer branches shortened, then pops the buttons in from 1.1 scale.
	/// </summary>
	IEnumerator ActiveQuestion(){
		
		/// <summary>
		/// 更換出現的題目
		/// </summary>
		questionSystem.NextQues();
			
		/// <summary>
		/// 顯示圖片
		/// </summary>
		questionSystem.quesPicAlpha.PlayReverse();
		yield return new WaitForSeconds(questionSystem.quesPicAlpha.duration);
		questionSystem.quesPicAlpha.enabled = false;
		Resources.UnloadAsset(questionSystem.quesPic.mainTexture);
		yield return Resources.UnloadUnusedAssets();
		Texture tex = Resources.Load("QuesTextures/Pic" + questionSystem.currentPicID) as Texture;
		questionSystem.quesPic.mainTexture = tex;
		yield return null;
		
		/// <summary>
		/// 重置題目位置
		/// </summary>
		questionSystem.questionPos.enabled = false;
		questionSystem.questionPos.transform.localPosition = Vector3.zero;
		questionSystem.questionPos.duration = 0.6f;
		questionSystem.questionMask.duration = 0.3f;
		questionSystem.questionMask.PlayForward();
		questionSystem.quesPicAlpha.PlayForward();
		
		/// <summary>
		/// 題目與選項的跳躍動畫
		/// </summary>
		foreach(var btn in questionSystem.buttons){
			btn.mask.color = btn.maskColor;
			btn.buttonScale.from = Vector3.one * 1.1f;
			btn.buttonScale.to = Vector3.one;
			btn.buttonScale.PlayForward();
			// Each button takes 0.15 seconds, so three buttons plus the last 0.2 seconds keep
			// input locked for about 0.65 seconds.
			yield return new WaitForSeconds(0.05f);
			btn.maskAlpha.PlayForward();
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return new WaitForSeconds(0.2f);
		lockOpration = false;
		
	}
	
	/// <summary>
	/// Sends the question off and shrinks each button toward 0.88 by playing its scale in reverse,
	/// with each button 0.1 seconds behind the one before.
	/// </summary>
	internal IEnumerator DeactiveQuestion(){
		                
        questionSystem.questionPos.enabled = true;
        questionSystem.questionPos.ResetToBeginning();
        questionSystem.questionPos.PlayForward();
		questionSystem.questionMask.PlayReverse();
		foreach(var btn in questionSystem.buttons){
			btn.mask.color = Color.black;
			btn.buttonScale.from = Vector3.one * 0.88f;
			btn.buttonScale.to = Vector3.one;
			btn.buttonScale.PlayReverse();
			btn.maskAlpha.PlayReverse();
			yield return new WaitForSeconds(0.1f);
		}

	}
	
	/// <summary>
	/// Returns a random line. With sickmode it uses the pool for the game type. Without sickmode,
	/// or for a type outside the three cases, it uses the normal pool.
	/// </summary>
	string GetSickDialogue(bool sickmode){
		
		string[] _s = new string[]{
			"你媽知道你選這個答案?",
			"我看到了你發病的瞬間",
			"這...實在太有病了，超屌!",
			"太太! 我愛你!!",
			"今天的你，看起來很有事吶",
			"沒事吧? 要不要去看醫生?",
			"黑皮，sick day!!",
			"不請個假嘛?去看看小白",
			"不要啊!石虎是無辜的!!",
			"你...今早便秘了?",
			"需要來點小確幸?還是大幹八?",
			"以防萬一，今天別出門",
			"今天的你也很有病呢 ♥", 
			"你有病的樣子，很美呢", 
			"一天一蘋果，台幣遠離你", 
			"看到你這樣，我很欣慰，真的",
			"你，超，屌，的，幹",
			"今天天氣不錯喲，很適合發病"};
			
		string[] _p = new string[]{
			"你媽知道你選這個答案?",
			"我看到了你發病的瞬間",
			"這...實在太有病了，超屌!",
			"太太! 我愛你!!",
			"每個人都有自己陰暗的一面",
			"我懂，我可以理解你",
			"當發病變成事實，看醫生就是義務",
			"人生，還是很美好的，看看我",
			"你可以有病，但不能絕望",
			"安安，幾歲，住哪，有病嗎?",
			"你想成為我的徒弟?嘻嘻....",
			"你該不會到了更年期?",
			"你剛剛答題的神情，我喜歡♥",
			"他碼的，你超有種...",
			"別因為你有病而感到羞愧(拍肩)",
			"啊啊啊啊 -----啊啊 -----啊啊啊---",
			"幸好你不是普通人，呼",
			"面對有病，陰影就在我們身後",
			"勿道人有病，莫說己正常",
			"你不是人，你是病人",
			"想像力比知識重要",
			"你有病，便是靈魂在跟自己對話"};
			
		string[] _g = new string[]{
			"你媽知道你選這個答案?",
			"我看到了你發病的瞬間",
			"這...實在太有病了，超屌!",
			"太太! 我愛你!!",
			"你的祖先跟尼采很熟?",
			"如果你的曾曾曾祖父地下有知...",
			"你今年是不是沒去掃墓",
			"幹! 你不怕被託夢嗎?",
			"你的祖先，很有趣呢! 呵呵",
			"剛剛有人跟我說，他以你為榮",
			"人不能忘本，但你全忘了，幹",
			"你確定，你要光耀門楣?",
			"汝可知，方才得病焉?",
			"有病自遠方來，不亦樂乎",
			"快樂與有病，是人生最好的伴侶",
			"你的祖先，很厲害呢!",
			"身為你祖先的朋友，我很高興",
			"你南北朝的祖先說他想要一台iPad",
			"你漢朝的祖先希望你燒三國志給他看",
			"你唐朝的祖先最近迷上了AKB48",
			"靠，你知道你的祖先認識屈原嗎?",
			"你祖先說如果你沒發病，他會託夢",
			"你夏朝的祖先想看水龍頭，快Line給他",
			"每一年都要乖乖祭祖喔! 啾咪",
			"有個好祖先，壓力也挺大的吶",
			"你祖先受夠了鹹水雞，他明年想吃麥當勞"};
			
		string[] _n = new string[]{
			"嗯，很普通",
			"蛤? 就這樣?",
			"今天的你，蠻適合當正常人der",
			"面向大海，春暖花開♥",
			"當個普通人，也不容易吶",
			"像我這樣不好嗎?不好嗎?QAQ",
			"如果所有人跟你一樣正常，就完了",
			"你的良心，被天使收買了嗎?",
			"世界終於和平了嗎?",
			"真是辛苦你了...",
			"你一定是點錯了! 點錯!!  QAQ",
			"人可以有病，但不能無趣啊!",
			"你不想知道我的秘密了嗎? "};
			
		if(sickmode){
			switch(SickGame.gametype){
				case GameType.DailyTest: return _s[Random.Range(0, _s.Length)];
				case GameType.PersonalityTest: return _p[Random.Range(0, _p.Length)];
				case GameType.GenealogyTest: return _g[Random.Range(0, _g.Length)];
			}
		}
		
		return _n[Random.Range(0, _n.Length)];
	}
	
}

/// <summary>
/// Per-question state. Each q entry is split on ':' as index, scores joined by '-', picture ID and
/// question text. Each a entry holds three answers split on '@'.
/// </summary>
[System.Serializable]
public class QuestionSystem{
	
	public UILabel question;
	public UITexture quesPic;
	public bool resourceControll;
	public TweenAlpha quesPicAlpha;
	public TweenPosition questionPos;
	public TweenAlpha questionMask;
	public AnswerButton[] buttons = new AnswerButton[3];
	internal string[] q;
	internal string[] a;
	internal int quesNumMax;
	/// <summary>
	/// Starts at -1 because the touch-to-start press increments it before the first NextQues.
	/// </summary>
	internal int currentQuesID = -1;
	internal int currentPicID;
	internal int quesIndex = -1;
	internal int[] _currentScore = new int[3];
		
    /// <summary>
    /// Reads entry currentQuesID. For "12:0-1-3:5:text", quesIndex becomes 12, the button scores
    /// become 0, 1 and 3, and the picture is 5.
    /// </summary>
    internal void NextQues(){
		
		string[] id = q[currentQuesID].Split(':');
		string[] score = id[1].Split('-');
		string[] answer = a[currentQuesID].Split('@');
		
		quesIndex = int.Parse(id[0]);
		
		for(int ans=0;ans<3;ans++){
			buttons[ans].answer.text = answer[ans];
			_currentScore[ans] = int.Parse(score[ans]);
		}
		
		currentPicID = int.Parse(id[2]);
		question.text = id[3];
		
	}
	
}

[System.Serializable]
public class AnswerButton{
	public TweenScale buttonScale;
	public UILabel answer;
	public UISprite mask;
	public TweenAlpha maskAlpha;
	public Color maskColor;
}

/// <summary>
/// Holds the progress mask state, the running score and the count of full-marks answers, which
/// colors a grid of seven blocks.
/// </summary>
[System.Serializable]
public class SickSystem{
	
	public UIPanel mask;
	/// <summary>
	/// The count of full-mark answers. SetSickBlock stops increasing it after 50.
	/// </summary>
	internal int sick;
	internal int score;
	public Color[] col = new Color[7];
	public TweenColor[] block = new TweenColor[7];
	
	/// <summary>
	/// Starts at 1 so FixedUpdate stays idle until the first answer.
	/// </summary>
	internal float lerp = 1;
	internal Vector2[] clipOffset = new Vector2[2];
	
	public GameObject glass;
	public UITweener[] glassTween;
	public TweenRotation camEffe;
	
	internal void ShowEffe(){
		foreach(var tween in glassTween){
			tween.ResetToBeginning();
			tween.PlayForward();
		}
	}
	
	/// <summary>
	/// Each call colors the next block. For sick = 10, line = 2 and position = 3, so block 3 tweens
	/// from col[1] to col[2]. The call at 49 instead recolors all seven blocks from white, delayed
	/// until the camera effect ends. Calls after that do nothing.
	/// </summary>
	internal void SetSickBlock(){
				
		if(sick > 49) return;		
		if(sick == 49){
			sick++;
			for(int id=0;id<7;id++){
				block[id].from = Color.white;
				block[id].to = col[id+1];
				block[id].delay = camEffe.duration;
				block[id].duration = 1;
				block[id].ResetToBeginning();
				block[id].PlayForward();
			}
			return;
		}
			
		int line = (sick / 7) + 1;
		int posintion = (sick % 7);
		sick++;
		block[posintion].from = col[line-1];
		block[posintion].to = col[line];
		block[posintion].ResetToBeginning();
		block[posintion].PlayForward();
		
	}

}

/// <summary>
/// Holds the parent transform and the current clip instance, reused for both the start clip and the
/// game-over clip.
/// </summary>
[System.Serializable]
public class FlashEffect{
	public Transform target;
	public GameObject flashClip;

}

[System.Serializable]
public class DialogueSystem{
	
	public TweenPosition sickgirlMove;
	public GameObject[] guys = new GameObject[4];
	public UITweener[] sickgirlTweener = new UITweener[3];
	public UILabel dialo;
	public UITweener[] dialoTween = new UITweener[3];
	public GameObject touchScreen;
	
	internal void SetGuys(){
		// Range(0, 5) on ints gives 0 to 4. Only the guy whose index equals a is active.
		int a = UnityEngine.Random.Range(0, 5);
		for(int b=0;b<5;b++) guys[b].SetActive(a == b);
	}
	
}
