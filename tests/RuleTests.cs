/*
 * Exercises the rules the game's features depend on: pref initialisation, item order, the menu's
 * mode gates, daily test counting, sick block colours, question parsing, the result score display,
 * opening lines and analyses, question drawing, and item rewards and reset. Each test starts a new
 * Player and mostly drives it through Play's helpers, reaching private members by reflection.
 * Tests run one at a time, as the assembly attribute in Play requires, so one test's prefs never
 * mix with another's.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void InitAddsMissingKeysAndKeepsSavedOnes()
	{
		// The Player is created first, so the values written below are what Init finds and must
		// keep.
		new Player();
		PlayerPrefs.SetInt("Sick_LastDailyScore", 77);
		PlayerPrefs.SetString("Sick_DailyTestDate", "2020-01-01 00:00:00");
		PlayerPrefs.SetInt("Sick_DailyTestTimes", 4);
		PlayerPrefs.SetInt("Sick_Question3", 2);
		SickGame.Init();
		Assert.Equal(77, PlayerPrefs.GetInt("Sick_LastDailyScore"));
		Assert.Equal("2020-01-01 00:00:00", PlayerPrefs.GetString("Sick_DailyTestDate"));
		Assert.Equal(4, PlayerPrefs.GetInt("Sick_DailyTestTimes"));
		Assert.Equal(2, PlayerPrefs.GetInt("Sick_Question3"));
		// The -1 default tells a key that Init wrote as 0 apart from one that was never written.
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_FullVersion", -1));
		Assert.True(PlayerPrefs.HasKey("Sick_Question0"));
	}

	[Fact]
	public void ItemsComeInOrderAndEachWaitsUntilTheLastIsShown()
	{
		new Player();
		SickGame.Init();
		Assert.True(SickGame.ReadyGetItem(1));
		Assert.False(SickGame.ReadyGetItem(2));
		// Once item 1 is given, item 2 stays blocked while ShowItemEvent still reports an unshown
		// item; setting Sick_itemShown to 1 clears that, and only then is 2 ready, with 3 still
		// not ready.
		SickGame.GetItem(1);
		Assert.True(SickGame.ShowItemEvent());
		Assert.False(SickGame.ReadyGetItem(2));
		PlayerPrefs.SetInt("Sick_itemShown", 1);
		Assert.False(SickGame.ShowItemEvent());
		Assert.True(SickGame.ReadyGetItem(2));
		Assert.False(SickGame.ReadyGetItem(3));
	}

	[Fact]
	public void PersonalityNeedsSixDailyTestsTodayAndGenealogyExactlyTheFullVersion()
	{
		new Player().Send("load Menu");
		MenuManager menu = Find<MenuManager>();
		// Yesterday with six tests fails on the date, today with five fails on the count, and
		// today with six passes.
		foreach (var c in new[] { Tuple.Create(DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), 6, false), Tuple.Create(Today, 5, false), Tuple.Create(Today, 6, true) })
		{
			PlayerPrefs.SetString("Sick_DailyTestDate", c.Item1);
			PlayerPrefs.SetInt("Sick_DailyTestTimes", c.Item2);
			Assert.Equal(c.Item3, (bool)Call(menu, "LifeModeCheck"));
		}
		// With no prefs at all the personality gate stays shut; the genealogy gate is shut for
		// both 0 and 2.
		PlayerPrefs.DeleteAll();
		Assert.False((bool)Call(menu, "LifeModeCheck"));
		foreach (int version in new[] { 0, 2 })
		{
			PlayerPrefs.SetInt("Sick_FullVersion", version);
			Assert.False((bool)Call(menu, "GenrealModeCheck"));
		}
	}

	[Fact]
	public void ADailyTestWithNoSavedDateStartsTheDayAtOne()
	{
		Player p = new Player();
		// Removing every pref after construction leaves no Sick_DailyTestDate, and the Game scene
		// is loaded directly without passing through the menu.
		PlayerPrefs.DeleteAll();
		p.Send("load Game", "wait 10", "press GameManager 3", "wait 4");
		// Top picks the answer whose score is 3 in each question's list.
		p.AnswerAll(Top);
		Assert.Equal(Today, PlayerPrefs.GetString("Sick_DailyTestDate"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_DailyTestTimes"));
	}

	[Fact]
	public void SickBlocksStepThroughTheColourLinesAndTheFiftiethRecoloursAll()
	{
		new Player().Send("load Game");
		SickSystem sick = Find<GameManager>().sickSystem;
		// Each colour line gets its own red, i/10, so every block's colours can be traced back to
		// an index.
		for (int i = 0; i < 8; i++) sick.col[i] = new Color(i / 10f, 0, 0);
		// From 10, one call steps sick to 11, and block 3 fades from col[1] to col[2].
		sick.sick = 10;
		sick.SetSickBlock();
		Assert.Equal(11, sick.sick);
		Assert.Equal(sick.col[1], sick.block[3].from);
		Assert.Equal(sick.col[2], sick.block[3].to);
		// At 49 the call reaches 50, where all seven blocks restart from white toward col[id+1],
		// delayed by the camera effect's duration.
		sick.sick = 49;
		sick.SetSickBlock();
		Assert.Equal(50, sick.sick);
		for (int id = 0; id < 7; id++)
		{
			Assert.Equal(Color.white, sick.block[id].from);
			Assert.Equal(sick.col[id + 1], sick.block[id].to);
			Assert.Equal(sick.camEffe.duration, sick.block[id].delay);
		}
		// A further call at 50 leaves the count at 50.
		sick.SetSickBlock();
		Assert.Equal(50, sick.sick);
	}

	[Fact]
	public void NextQuestionSplitsTheQuestionItsScoresAndPicture()
	{
		new Player().Send("load Game");
		QuestionSystem ques = Find<GameManager>().questionSystem;
		// Entry 0 is filler; NextQues reads entry 1, split on ':' into index 12, scores 0-3-1,
		// picture 13 and the text, with answers split on '@'.
		ques.q = new[] { "x", "12:0-3-1:13:問題" };
		ques.a = new[] { "x", "甲@乙@丙" };
		ques.currentQuesID = 1;
		ques.NextQues();
		Assert.Equal(12, ques.quesIndex);
		Assert.Equal(new[] { 0, 3, 1 }, ques._currentScore);
		Assert.Equal(13, ques.currentPicID);
		Assert.Equal("問題", ques.question.text);
		Assert.Equal("乙", ques.buttons[1].answer.text);
	}

	[Fact]
	public void ResultScoreBumpsHundredsAndTensDigitsOfOne()
	{
		new Player().Send("load Game");
		// Each pair is input and shown score: a digit 1 becomes 2, so 150 gives 250, 215 gives 225
		// and 110 gives 220, while 297 and 99 stay unchanged.
		foreach (int[] c in new[] { new[] { 150, 250 }, new[] { 215, 225 }, new[] { 110, 220 }, new[] { 297, 297 }, new[] { 99, 99 } })
		{
			RunScore run = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Game/RunScore"))).GetComponent<RunScore>();
			run.Init(5, c[0], "c", "t", "x", "1", run.transform);
			Assert.Equal(c[1], (int)Get(run, "Show_sickScore"));
		}
	}

	[Fact]
	public void OpeningLineAndAnalysisFollowTheLastScoreOfTheirOwnMode()
	{
		new Player();
		PlayerPrefs.SetInt("Sick_LastDailyScore", 90);
		SickGame.gametype = GameType.PersonalityTest;
		// The daily score of 90 saved above must not change the personality mode's line, which is
		// the plain prompt here.
		Assert.Equal("嘻嘻，選擇一個最適合的答案吧", new StartDialogue().GetDialogue());
		// Scores 59, 60 and 80 fall on either side of the band edges; analysis entry 5 gives 4, 5
		// and 6 for them.
		foreach (var c in new[] { Tuple.Create(59, "切，你這普通的傢伙，希望別再出現無聊的結果啦", 4), Tuple.Create(60, "上次測出有病的你，今天不知道會怎樣...", 5), Tuple.Create(80, "對了，你媽知道你上次測出超有病嗎?", 6) })
		{
			PlayerPrefs.SetInt("Sick_PersonalityScore", c.Item1);
			StartDialogue dialogue = new StartDialogue();
			string line = dialogue.GetDialogue();
			Assert.Contains(c.Item2, (string[])Get(dialogue, "dialo"));
			Assert.Contains(line, (string[])Get(dialogue, "dialo"));
			Assert.Equal(c.Item3.ToString(), new SickAnalysis().GetPersonalityAnalysis(c.Item1)[5]);
		}
		Assert.Equal("3", new SickAnalysis().GetDailyAnalysis(99)[5]);
		Assert.Equal("BigWord/Big7_0", new SickAnalysis().GetGenealogyAnalysis(0)[3]);
	}

	[Fact]
	public void QuestionsAreDrawnDistinctWithTheirOwnAnswers()
	{
		new Player();
		QuestionList bank = new QuestionList();
		// Every bank entry has four ':' fields with its own index first, exactly one score of 3,
		// and three answers.
		Assert.Equal(Const.MaxQusetion, bank.questions.Length);
		Assert.Equal(Const.MaxQusetion, bank.answers.Length);
		for (int i = 0; i < bank.questions.Length; i++)
		{
			string[] parts = bank.questions[i].Split(':');
			Assert.Equal(4, parts.Length);
			Assert.Equal(i.ToString(), parts[0]);
			Assert.Single(parts[1].Split('-'), s => s == "3");
			Assert.Equal(3, bank.answers[i].Split('@').Length);
		}
		// Fifty drawn questions must all differ, and each one must carry the answer stored at the
		// index in its first field.
		var drawn = bank.GetQuestions(50);
		Assert.Equal(50, drawn[0].Distinct().Count());
		for (int i = 0; i < 50; i++) Assert.Equal(bank.answers[int.Parse(drawn[0][i].Split(':')[0])], drawn[1][i]);
	}

	[Fact]
	public void DailyCode3331112223GivesItem3()
	{
		// Item 2 is already owned before Init runs, so the code has to give item 3.
		Player p = ToMenu(() => { PlayerPrefs.SetInt("Sick_itemNum", 2); });
		int n = 0;
		// The scores are ignored; each digit of the code is used in turn, minus one to give a
		// 0-based button.
		p.PlayTest(s => "3331112223"[n++] - '1');
		Assert.Equal(3, PlayerPrefs.GetInt("Sick_itemNum"));
	}

	[Fact]
	public void Rows99And77GiveItem7InEitherOrderOnlyWhenItIsDue()
	{
		// Item 7 comes only when itemNum is 6; with 5 the same clicks leave it unchanged.
		foreach (int due in new[] { 6, 5 })
		{
			Player p = new Player();
			PlayerPrefs.SetInt("Sick_itemNum", due);
			// Marking the last item as shown meets the ReadyGetItem rule tested earlier.
			PlayerPrefs.SetInt("Sick_itemShown", 1);
			p.Send("load Menu", "wait 7", "press MenuManager 2", "wait 8", "click Ques_098", "wait 1", "click Ques_098", "wait 1");
			Assert.Equal(due, PlayerPrefs.GetInt("Sick_itemNum"));
			p.Send("click Ques_076", "wait 1");
			Assert.Equal(due == 6 ? 7 : 5, PlayerPrefs.GetInt("Sick_itemNum"));
		}
	}

	[Fact]
	public void ResetKeepsTheBoughtFullVersionAndStartsOver()
	{
		Player p = ToMenu();
		AndroidJavaObject.Bought.Add("fullversion");
		p.Send("press MenuManager 3", "wait 6", "press Settings 1", "wait 3", "press WinPurchase 0", "wait 4");
		p.Send("press MenuManager 3", "wait 6", "press Settings 3", "wait 3", "press Sett_Reset 0", "wait 2");
		// Reset returns to FirstQues and clears the first-play flag and the purchase record, but
		// the full version stays 1.
		Assert.Contains("scene FirstQues", p.Send("wait 11"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sick_FullVersion"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sick_FirstPlay"));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("Sick_InAppTranding"));
	}
}
