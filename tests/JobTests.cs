/*
 * Plays the game end to end through Player command lines, one xUnit fact per job, and checks the
 * lines it prints (scene, screen, movie, url, ad, log), the fields of components reached with Find
 * and the PlayerPrefs values the game wrote. Press lines carry the id each component's ButtonClick
 * receives, so the numbers here follow each screen's button numbering. Times in wait lines are
 * seconds of simulated frames. Some tests set PlayerPrefs, SickGame.gametype or
 * AndroidJavaObject.Bought directly to reach a case without playing up to it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test a job, run from the Player as a person would.</summary>
public class JobTests
{
	[Fact]
	public void StartUpShowsTheLogoThenTheIntroWithFirstLaunchDefaults()
	{
		Player p = new Player();
		// The logo is still up after six seconds; here the space key is what opens FirstQues.
		Assert.DoesNotContain("FirstQues", p.Send("wait 6"));
		Assert.Contains("scene FirstQues", p.Send("key space"));
		// The constructor's load of Logo prints the very first line of all output.
		Assert.Equal("scene Logo", p.Output.ToString().Split('\n')[0].Trim());
		// A fallback of -1 makes a key the first launch never wrote fail instead of reading as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_FirstPlay", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_FullVersion", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_itemShown", -1));
		Assert.Equal(Today, PlayerPrefs.GetString("Sick_DailyTestDate"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_Question210", -1));
	}

	[Fact]
	public void IntroTakesThreeAnswersThenPlaysTheMovieAndLaterStartsGoStraightToTheMenu()
	{
		string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Player p = new Player(prefs: prefs);
		p.Send("wait 15", "press FirstGameManager 0", "wait 5", "press FirstGameManager 1", "wait 5");
		Assert.Equal("不正常的東西才有正常的真理，你覺得你是正常人嗎?", Find<FirstGameManager>().questionSystem.question.text);
		// The \r is stripped because AppendLine ends lines with Environment.NewLine, which is \r\n
		// on Windows.
		Assert.Contains("movie MOVIE.mp4\nscene Menu", p.Send("press FirstGameManager 2", "wait 5").Replace("\r", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_FirstPlay"));
		// Run with no lines just ends the session, saving prefs, Sick_FirstPlay = 1 included, to
		// the temporary file the next Player reads.
		p.Run(new string[0]);

		p = new Player(prefs: prefs);
		// Equal, not Contains: the 11 seconds after this second launch print only the movie and
		// the menu, never FirstQues.
		Assert.Equal("movie MOVIE.mp4\nscene Menu\n", p.Send("wait 11").Replace("\r", ""));
		File.Delete(prefs);
	}

	[Fact]
	public void MenuArrowsStepTheModeRoundWithItsButtonAndTitle()
	{
		Player p = ToMenu();
		MenuBotton menu = Find<MenuManager>().menuButton;
		// Each pair is {button, expected buttonID}: from mode 0, +1 gives 1, then 2, then wraps to
		// 0, and -1 from 0 wraps back to 2; sprite names count from 1, so buttonID 2 expects
		// main_startBtn_3 and main_title_3.
		foreach (int[] step in new[] { new[] { 1, 1 }, new[] { 1, 2 }, new[] { 1, 0 }, new[] { -1, 2 } })
		{
			p.Send("press MenuManager " + step[0], "wait 3.5");
			Assert.Equal(step[1], menu.buttonID);
			Assert.Equal("main_startBtn_" + (step[1] + 1), menu.mainButton.spriteName);
			Assert.Equal("main_title_" + (step[1] + 1), menu.smalltitle[0].spriteName);
		}
	}

	[Fact]
	public void DailyTestAsksTenQuestionsAndEndsOnTheResultOfItsScore()
	{
		Player p = ToMenu();
		string s = p.Send("press MenuManager 0", "wait 10");
		GameManager game = Find<GameManager>();
		Assert.Contains("scene Game", s);
		Assert.Contains("screen [關卡] 每日測驗", s);
		Assert.Equal("嘻嘻，選擇一個最適合的答案吧", game.dialogue.dialo.text);
		string[] asked = game.questionSystem.q;
		Assert.Equal(10, asked.Length);
		p.Send("press GameManager 3", "wait 4");
		// Question records are colon-separated, field 0 the id used in the Sick_Question keys and
		// field 3 the text; answers are '@'-separated, field 2 showing on the third button.
		Assert.Equal(asked[0].Split(':')[3], game.questionSystem.question.text);
		Assert.Equal(new QuestionList().answers[game.questionSystem.quesIndex].Split('@')[2], game.questionSystem.buttons[2].answer.text);

		p.AnswerAll(Top);
		RunScore result = Find<RunScore>();
		// A Top run scores 99, so GetDailyAnalysis(99) gives the expected texts and 99 is stored
		// as Sick_LastDailyScore.
		string[] analysis = new SickAnalysis().GetDailyAnalysis(99);
		Assert.Equal("10", result.sickScore.lb_sickTime.text);
		Assert.Equal(".297", result.sickScore.sickScore.text);
		Assert.Equal(analysis[0], result.sickComment.lb_comment.text);
		Assert.Equal(analysis[2], result.sickComment.analysis[1].GetComponent<UILabel>().text);
		Assert.Equal("BigWord/Big3_1", result.bigtext[1].mainTexture.name);
		Assert.Equal(99, PlayerPrefs.GetInt("Sick_LastDailyScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_DailyTestTimes"));
		Assert.Equal(Today, PlayerPrefs.GetString("Sick_DailyTestDate"));
		// Each asked id is stored with answer value 3.
		Assert.All(asked, q => Assert.Equal(3, PlayerPrefs.GetInt("Sick_Question" + q.Split(':')[0])));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_itemNum"));
	}

	[Fact]
	public void PersonalityTestOpensForFreePlayersOnlyAfterSixDailyTestsThatDay()
	{
		// Five daily tests already logged today; the one played below makes the six checked at the
		// end.
		Player p = ToMenu(() => { PlayerPrefs.SetString("Sick_DailyTestDate", Today); PlayerPrefs.SetInt("Sick_DailyTestTimes", 5); PlayerPrefs.SetInt("Sick_itemNum", 1); });
		// Starting mode 1, the personality test, with fewer than six tests opens Buy_Life instead.
		p.Send("press MenuManager 1", "wait 3.5", "press MenuManager 0", "wait 2");
		Assert.NotNull(Find<Buy_Life>());
		p.Send("press Buy_Life 0", "wait 0.5");
		Assert.NotNull(Find<PurchaseLoading>());
		// With nothing in AndroidJavaObject.Bought the purchase ends canceled and the full version
		// stays 0.
		Assert.Contains("log PurchaseState: canceled", p.Send("wait 2"));
		Assert.Null(Find<PurchaseLoading>());
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_FullVersion"));
		p.Send("press Buy_Life 1", "wait 2");
		Assert.Null(Find<Buy_Life>());

		p.Send("press MenuManager -1", "wait 3.5");
		p.PlayTest(NotTop);
		p.Back();
		Assert.Equal(6, PlayerPrefs.GetInt("Sick_DailyTestTimes"));
		p.Send("press MenuManager 1", "wait 3.5");
		Assert.Contains("screen [關卡] 人生測驗", p.Send("press MenuManager 0", "wait 10"));
		Assert.Equal(20, Find<GameManager>().questionSystem.q.Length);
	}

	[Fact]
	public void GenealogyTestOpensOnlyOnceTheFullVersionIsBought()
	{
		Player p = ToMenu(() => PlayerPrefs.SetInt("Sick_itemNum", 1));
		// -1 from mode 0 wraps to mode 2; starting it without the full version opens Buy_Genreal,
		// and by then Sick_itemNum has gone from 1 to 2.
		p.Send("press MenuManager -1", "wait 3.5", "press MenuManager 0", "wait 5");
		Assert.Equal(2, PlayerPrefs.GetInt("Sick_itemNum"));
		Buy_Genreal page = Find<Buy_Genreal>();
		p.Send("press Buy_Genreal 2", "wait 2");
		Assert.True(page.pageTwo[2].gameObject.activeSelf);
		Assert.False(page.pageOne[0].gameObject.activeSelf);
		p.Send("press Buy_Genreal 1", "wait 8", "press CollectionSystem 0", "wait 5");
		Assert.Null(Find<Buy_Genreal>());

		AndroidJavaObject.Bought.Add("fullversion");
		p.Send("press MenuManager 0", "wait 5", "press Buy_Genreal 0", "wait 3", "press WinPurchase 0", "wait 3");
		Assert.Null(Find<Buy_Genreal>());
		Assert.Contains("screen [關卡] 祖宗測驗", p.Send("press MenuManager 0", "wait 10"));
		string[] asked = Find<GameManager>().questionSystem.q;
		// 50 distinct ids: no question repeats.
		Assert.Equal(50, asked.Distinct().Count());
	}

	[Fact]
	public void GearMenuShowsProgressAndGoesOnOrLeavesForTheMenu()
	{
		Player p = ToMenu(() => PlayerPrefs.SetInt("Sick_itemNum", 7));
		p.Send("press MenuManager 0", "wait 10", "press GameManager 3", "wait 4", "press GameManager 0", "wait 5");
		GameManager game = Find<GameManager>();
		// One answer of ten given, so GameManu shows 1/10; its buttons 0 and 2 close it without
		// leaving the test.
		foreach (int button in new[] { 0, 2 })
		{
			p.Send("press GameManager 4", "wait 1");
			Assert.Equal("1/10", Find<GameManu>().progress.text);
			p.Send("press GameManu " + button, "wait 1");
			Assert.Null(Find<GameManu>());
		}
		p.Send("press GameManager 1", "wait 5");
		Assert.Equal(2, game.questionSystem.currentQuesID);
		Assert.Contains("scene Menu", p.Send("press GameManager 4", "wait 1", "press GameManu 1", "wait 1"));
		// Leaving mid-test with GameManu 1 raised Sick_itemNum from 7 to 8.
		Assert.Equal(8, PlayerPrefs.GetInt("Sick_itemNum"));
	}

	[Fact]
	public void ResultScreenSharesAndGoesBackToTheMenu()
	{
		Player p = ToMenu();
		p.PlayTest(Top);
		RunScore result = Find<RunScore>();
		p.Send("press RunScore 0", "wait 5");
		Assert.True(result.sickGameover.btnFB.activeSelf);
		string line = p.Send("press RunScore 3", "wait 1");
		// The share text is escaped as UTF-8 and ends with %0A, an escaped newline.
		Assert.Contains("url http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL("我今日的病測結果:" + new SickAnalysis().GetDailyAnalysis(99)[1], System.Text.Encoding.UTF8) + "%0A", line);
		Assert.Contains("url http://www.plurk.com/m?content=", p.Send("press RunScore 4", "wait 1"));
		// Cleared first so the 1 checked below can come only from share button 5.
		PlayerPrefs.SetInt("Sick_Shared", 0);
		string fb = p.Send("press RunScore 5", "wait 1");
		Assert.Contains("feed http://www.quizsite.example/ | 我今日的病測結果: " + new SickAnalysis().GetDailyAnalysis(99)[1], fb);
		Assert.Contains("| http://www.quizsite.example/BigWord/b3.jpg", fb);
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_Shared"));
		string back = p.Send("press RunScore 1", "wait 3");
		Assert.Contains("scene Menu", back);
		// After a Top run the way back shows no ad line.
		Assert.DoesNotContain("ad ", back);
	}

	[Fact]
	public void AgainOpensTheReplayPopupUntilSharedThenReloads()
	{
		Player p = ToMenu();
		p.PlayTest(NotTop);
		// Unshared, Again (RunScore 2) opens Replay: its button 1 closes it and its button 0
		// reloads Game.
		p.Send("press RunScore 0", "wait 5", "press RunScore 2", "wait 2");
		Assert.NotNull(Find<Replay>());
		p.Send("press Replay 1", "wait 1");
		Assert.Null(Find<Replay>());
		p.Send("press RunScore 2", "wait 2");
		Assert.Contains("scene Game", p.Send("press Replay 0", "wait 2"));
		Assert.Null(Find<RunScore>());

		p.PlayTest(NotTop);
		// After share button 3, Again reloads with no popup.
		p.Send("press RunScore 0", "wait 5", "press RunScore 3", "wait 1");
		Assert.Contains("scene Game", p.Send("press RunScore 2", "wait 1"));
		Assert.Null(Find<Replay>());
	}

	[Fact]
	public void QuestionListShowsAnsweredRowsAndRows77And99GiveItem7()
	{
		// Answers 3 and 1 give rows 4 and 9 star3 and star1; unanswered row 5 stays blank.
		Player p = ToMenu(() => { PlayerPrefs.SetInt("Sick_itemNum", 6); PlayerPrefs.SetInt("Sick_Question4", 3); PlayerPrefs.SetInt("Sick_Question9", 1); });
		p.Send("press MenuManager 2", "wait 8");
		QList list = Find<QList>();
		Assert.Equal(new QuestionList().questions[4].Split(':')[3], list.child[4].discription.text);
		Assert.Equal("star3", list.child[4].star.spriteName);
		Assert.Equal("star1", list.child[9].star.spriteName);
		// Index 4 is numbered 005: one-based, three digits wide.
		Assert.Equal("005", list.child[4].discription.transform.parent.GetComponentsInChildren<UILabel>().Single(l => l.name == "number").text);
		Assert.Equal(string.Empty, list.child[5].discription.text);
		// Ques_076 and Ques_098 are the title's rows 77 and 99; the two clicks together take
		// Sick_itemNum from 6 to 7.
		p.Send("click Ques_076", "wait 1", "click Ques_098", "wait 1");
		Assert.Equal(7, PlayerPrefs.GetInt("Sick_itemNum"));
		p.Send("press QList 0", "wait 3");
		Assert.Null(Find<QList>());
	}

	[Fact]
	public void SettingsOpenAndCloseTheirPagesAndTheHiddenButtonGivesItem4()
	{
		Player p = ToMenu(() => PlayerPrefs.SetInt("Sick_itemNum", 3));
		p.Send("press MenuManager 3", "wait 6");
		foreach (string page in new[] { "4 Sett_Sound", "3 Sett_Reset" })
		{
			p.Send("press Settings " + page.Split(' ')[0], "wait 3");
			Component sub = (Component)UnityEngine.Object.FindObjectOfType(Type.GetType(page.Split(' ')[1] + ", Game"));
			Assert.NotNull(sub);
			p.Send("press " + page.Split(' ')[1] + " 1", "wait 2");
			// == rather than Assert.Null: a destroyed Unity object keeps a live C# reference that
			// only UnityEngine.Object's == reports as null.
			Assert.True(sub == null);
		}
		// Which ad shows varies, so either an ad line or a LanredorAd page passes.
		string ad = p.Send("press Settings 5", "wait 6", "press Sett_AD 0", "wait 2");
		Assert.True(ad.Contains("\nad ") || Find<LanredorAd>() != null);
		Assert.Contains("url https://www.facebook.com/examplepage", p.Send("press Settings 6", "wait 1"));
		Assert.Contains("url https://notes.example/shared/example-note", p.Send("press Settings 8", "wait 1"));
		// Button 7 is the hidden one; it raises Sick_itemNum from 3 to 4.
		p.Send("press Settings 7", "wait 1");
		Assert.Equal(4, PlayerPrefs.GetInt("Sick_itemNum"));
		// Sett_Reset 0 clears progress and restarts at the Logo scene.
		Assert.Contains("scene Logo", p.Send("press Settings 3", "wait 3", "press Sett_Reset 0", "wait 2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_itemNum"));
		p.Send("press Settings 0", "wait 4");
	}

	[Fact]
	public void NewItemIsShownThenSitsOnTheBackgroundAndNineItemsClearTheStage()
	{
		// Item 1 is owned but not yet shown, so CollectionSystem opens by itself.
		Player p = ToMenu(() => { PlayerPrefs.SetInt("Sick_itemNum", 1); PlayerPrefs.SetInt("Sick_itemShown", 0); });
		p.Send("wait 3");
		CollectionSystem page = Find<CollectionSystem>();
		Assert.EndsWith("< 九之一 >", page.text[0].text);
		Assert.StartsWith("呀，不能忘本", page.text[1].text);
		Assert.Contains("screen [景品1] 垃圾桶", p.Send("press CollectionSystem 0", "wait 4"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_itemShown"));
		BG1 bg = Find<BG1>();
		// Item n sits at items[n-1]: with one item only items[0] is active.
		Assert.True(bg.items[0].activeSelf);
		Assert.False(bg.items[1].activeSelf);
		// The click target is the child Scenes named after the field path BG1.items; an owned item
		// reopens the page with its sprite.
		p.Send("click items[0]", "wait 6");
		Assert.Equal("item1", Find<CollectionSystem>().effe_in[1].GetComponent<UISprite>().spriteName);
		p.Send("press CollectionSystem 0", "wait 4");
		Assert.Null(Find<CollectionSystem>());

		// With nine items the tenth slot, items[9], appears; clicking it plays GameClear.mp4 and
		// reloads the menu on BG2.
		p = ToMenu(() => PlayerPrefs.SetInt("Sick_itemNum", 9));
		Assert.True(Find<BG1>().items[9].activeSelf);
		string s = p.Send("click items[9]", "wait 4");
		Assert.Contains("movie GameClear.mp4\nscene Menu", s.Replace("\r", ""));
		Assert.NotNull(Find<BG2>());
		Assert.Null(Find<BG1>());
	}

	[Fact]
	public void SettingsBuyAnswersUnpaidUnlessTheTestMarksTheItemBought()
	{
		Player p = ToMenu();
		p.Send("press MenuManager 3", "wait 6", "press Settings 1", "wait 0.5");
		Assert.NotNull(Find<PurchaseLoading>());
		p.Send("wait 2");
		Assert.Null(Find<PurchaseLoading>());
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_FullVersion"));
		Assert.Contains("log Item is not qurchased", p.Send("gui Fullversion Check", "wait 2"));
		Assert.DoesNotContain("screen [收入] 內購買成功", p.Output.ToString());

		AndroidJavaObject.Bought.Add("fullversion");
		Assert.Single(p.Send("press Settings 1", "wait 3").Split('\n'), l => l.Trim() == "screen [收入] 內購買成功");
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_FullVersion"));
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("Sick_InAppTranding"));
		Assert.NotNull(Find<WinPurchase>());
		p.Send("press WinPurchase 0", "wait 4");
		Assert.Null(Find<Settings>());
		Assert.True(Find<MenuManager>().mainmenu.activeSelf);
		p.Send("press MenuManager 3", "wait 6");
		Assert.Equal("Settings_FullVer(Clone)", Find<Settings>().name);
	}

	[Fact]
	public void AdsShowFromTheMenuAndFromTheGameBothReturnToTheMenu()
	{
		Player p = ToMenu(() => PlayerPrefs.SetInt("Sick_itemNum", 1));
		p.Send("press MenuManager 3", "wait 6");
		foreach (string button in new[] { "BtnClose", "BtnAd" })
		{
			// The ad shown varies, so Settings' ad button is tried up to 40 times until LanredorAd
			// shows.
			for (int i = 0; i < 40 && Find<LanredorAd>() == null; i++) p.Send("press Settings 5", "wait 6", "press Sett_AD 0", "wait 2");
			string s = p.Send("click " + button, "wait 1");
			Assert.Null(Find<LanredorAd>());
			Assert.DoesNotContain("scene", s);
			// Both buttons close the ad with no scene change; only BtnAd opens the store page.
			Assert.Equal(button == "BtnAd", s.Contains("url https://play.google.com/store/apps/details?id=com.access_company.android.publis_for_android_lanredor"));
		}

		p.Send("press Settings 0", "wait 4");
		p.PlayTest(NotTop);
		string back = p.Send("press RunScore 0", "wait 5", "press RunScore 1", "wait 3");
		// After a NotTop run the way back shows LanredorAd, dismissed here with BtnAd, or an
		// interstitial or video ad line.
		if (Find<LanredorAd>() != null) back += p.Send("click BtnAd", "wait 0.1");
		else Assert.Matches("(?m)^ad (interstitial|video)$", back);
		Assert.Contains("scene Menu", back);
	}

	[Fact]
	public void BackKeyOpensTheQuitDialogWhoseButtonsCancelOrQuit()
	{
		Player p = ToMenu();
		QuitGame quit = Find<QuitGame>();
		p.Send("key escape", "wait 3");
		// Escape opens the dialog, QuitGame 1 cancels it and QuitGame 0 quits the Player.
		Assert.True((bool)Get(quit, "onShow"));
		p.Send("press QuitGame 1", "wait 2");
		Assert.False((bool)Get(quit, "onShow"));
		Assert.Contains("quit", p.Send("press QuitGame 0", "wait 2"));
		Assert.True(p.Quit);
	}

	[Fact]
	public void NarrowScreensGetTallerRootsAndAWiderFlashCamera()
	{
		Player p = new Player(width: 1024, height: 768);
		string menu = p.Send("load Menu", "wait 0.1", "show");
		// On 1024x768 the root is 960 tall, 720 scaled by (1280/720)/(1024/768) = 4/3; the
		// viewport spans 0.75 of the width, 768 px, the screen height, centred at x = (1 - 0.75)/2
		// = 0.125; the flash camera size 1.333 is 1 × 4/3.
		Assert.Contains("root uiRoot[0]: 960", menu);
		Assert.Contains("camera UIViewport: size 1 rect (x:0.125, y:0.000, width:0.750, height:1.000)", menu);
		Assert.Contains("camera cam: size 1.333 ", p.Send("load Game", "wait 0.1", "show"));

		p = new Player();
		Assert.Contains("root uiRoot[0]: 720", p.Send("load Menu", "wait 0.1", "show"));
	}

	[Fact]
	public void TapTakesACircleToTheTouchAndGivesItBack()
	{
		Player p = new Player();
		p.Send("load Menu", "wait 0.1");
		ClickCircle circles = Find<ClickCircle>();
		GameObject circle = circles.circle[0];
		// The tap at (910, 540) on 1280x720 lands at local (270, 180), its offset from the screen
		// centre (640, 360); taking a circle leaves 9 of the 10 in the pool, and after 0.4 s it is
		// inactive and returned.
		p.Send("tap 910 540");
		Assert.Equal(9, circles.circle.Count);
		Assert.True(circle.activeSelf);
		Assert.Equal(270f, circle.transform.localPosition.x, 2);
		Assert.Equal(180f, circle.transform.localPosition.y, 2);
		p.Send("wait 0.4");
		Assert.Equal(10, circles.circle.Count);
		Assert.False(circle.activeSelf);
	}

	[Fact]
	public void ColoursFrom0To255BecomeUnityColours()
	{
		Player p = new Player();
		p.Send("load Game");
		GetColorRGB colours = Find<GetColorRGB>();
		// Set before the frames that convert them: 255 → 1, 51 → 51/255 = 0.2, and the unset blue
		// 0 → 0.
		colours.RGBColor[1].r = 255;
		colours.RGBColor[1].g = 51;
		p.Send("wait 0.1");
		Assert.Equal(colours.RGBColor.Length, colours.unityColor.Length);
		Assert.Equal(1f, colours.unityColor[1].r, 3);
		Assert.Equal(0.2f, colours.unityColor[1].g, 3);
		Assert.Equal(0f, colours.unityColor[1].b, 3);
	}

	[Fact]
	public void BackKeyReloadsTheIntroAndTheMovieSceneGoesToTheMenu()
	{
		Player p = new Player();
		p.Send("wait 11");
		// Escape in the intro reloads FirstQues; the Movie scene plays MOVIE.mp4 and then loads
		// Menu.
		Assert.Contains("scene FirstQues", p.Send("key escape"));
		Assert.Contains("movie MOVIE.mp4\nscene Menu", p.Send("load Movie", "wait 0.1").Replace("\r", ""));
	}

	[Fact]
	public void AnalyticsNamesEachLevelIncomeAndItem()
	{
		Player p = new Player();
		p.Send("wait 0.1");
		foreach (GameType type in new[] { GameType.PersonalityTest, GameType.GenealogyTest })
		{
			// gametype is static, so setting it before loading Game picks the level without going
			// through the menu.
			SickGame.gametype = type;
			Assert.Contains(type == GameType.PersonalityTest ? "screen [關卡] 人生測驗" : "screen [關卡] 祖宗測驗", p.Send("load Game", "wait 0.1"));
		}
		string menu = p.Send("load Menu", "wait 0.1");
		MenuManager manager = Find<MenuManager>();
		manager.GoogleIncomeLog(7);
		Call(Find<BG1>(), "GoogleCollectionLog", 9);
		Call(Find<BG1>(), "GoogleCollectionLog", 12);
		// Ids 7 and 12 fall outside the named cases and log their fallback forms, while 9 logs its
		// item's name; EndsWith pins these three as the last lines, in order.
		Assert.EndsWith("screen [收入] 異常-7\nscreen [景品9] 魔術方塊\nscreen [景品] Error-12\n", p.Output.ToString().Replace("\r", ""));
	}
}
