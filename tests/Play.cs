using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the Player as a person would, from fresh prefs.</summary>
static class Play
{
	public static readonly string Today = DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss");

	/// <summary>Runs command lines and returns what they printed.</summary>
	public static string Send(this Player p, params string[] lines)
	{
		int from = p.Output.Length;
		foreach (string line in lines) p.Do(line);
		return p.Output.ToString(from, p.Output.Length - from);
	}

	/// <summary>A first launch through the logo and the intro, to the menu ready for input; prefs set
	/// by setup come before the logo's Init.</summary>
	public static Player ToMenu(Action setup = null)
	{
		Player p = new Player();
		if (setup != null) setup();
		p.Send("wait 15", "press FirstGameManager 0", "wait 5", "press FirstGameManager 0", "wait 5", "press FirstGameManager 0", "wait 13");
		return p;
	}

	public static T Find<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public static int Top(int[] scores) { return Array.IndexOf(scores, 3); }
	public static int NotTop(int[] scores) { return (Top(scores) + 1) % 3; }

	/// <summary>From the menu's current mode through a test to the end of the result screen's reveal.</summary>
	public static string PlayTest(this Player p, Func<int[], int> answer)
	{
		return p.Send("press MenuManager 0", "wait 10", "press GameManager 3", "wait 4") + p.AnswerAll(answer);
	}

	/// <summary>Answers the questions left, then waits for the result screen's reveal.</summary>
	public static string AnswerAll(this Player p, Func<int[], int> answer)
	{
		string s = string.Empty;
		GameManager game = Find<GameManager>();
		for (int i = 0; i < 100 && game.questionSystem.currentQuesID < game.questionSystem.quesNumMax - 1; i++)
			s += p.Send("press GameManager " + answer(game.questionSystem._currentScore), "wait 5");
		return s + p.Send("press GameManager " + answer(game.questionSystem._currentScore), "wait 30");
	}

	/// <summary>The result screen's tap, then Back; an ad popup from Lanredor is closed.</summary>
	public static string Back(this Player p)
	{
		string s = p.Send("press RunScore 0", "wait 5", "press RunScore 1", "wait 3");
		if (Find<LanredorAd>() != null) s += p.Send("click BtnClose", "wait 0.1");
		return s + p.Send("wait 8");
	}

	public static object Get(object o, string field)
	{
		return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	public static object Call(object o, string method, params object[] args)
	{
		return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
	}
}
