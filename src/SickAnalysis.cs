using UnityEngine;

/// <summary>
/// Result texts for the three tests. Each Get… returns [0] comment, [1] title, [2] analysis,
/// [3] and [4] the big-word picture paths, [5] the share picture id.
/// </summary>
public class SickAnalysis
{
	// Bands: under 60, 60-79, 80 and up. Each entry is { comment, title, analysis }.
	string[][] daily = new string[][]{
		new string[]{
			"切，今天的你正常得讓人想打哈欠",
			"今日無病呻吟",
			"今天的你健康得有點無聊，吃飯會配菜，走路會看路，連兔子都懶得多看你一眼。不過別太得意，正常只是還沒被發現而已，明天記得再來檢查一次，說不定病就悄悄找上門了。"
		},
		new string[]{
			"嗯哼，今天有點病，但還不夠看",
			"今日小病纏身",
			"今天的你有點怪怪的，會對著冰箱發呆，還懷疑路邊的長頸鹿在跟蹤你。這種程度的病剛剛好，不會嚇跑朋友，又足夠讓人生有點意思。保持下去，明天或許能更上一層樓。"
		},
		new string[]{
			"哇，今天的你病得好美，嘻嘻",
			"今日病入膏肓",
			"恭喜，今天的你已經病到連兔子都替你擔心了。你看世界的角度跟別人都不一樣，大概是因為你的脖子比長頸鹿還歪。今天建議少跟正常人說話，免得把他們也傳染了，那可就太可惜了。"
		}
	};

	string[][] personality = new string[][]{
		new string[]{
			"你的人生，平凡得像一杯白開水",
			"白開水人生",
			"你的人生按部就班，準時上學，準時上班，準時變老。你從來不踩線，也從來不回頭看看線的後面有什麼。兔子說這種人最好吃，因為沒有怪味道。偶爾也有病一下吧，人生才不會這麼無聊。"
		},
		new string[]{
			"表面正常，心裡住著一隻兔子",
			"戴著面具的兔子",
			"你很懂得在人群裡假裝正常，笑得剛剛好，話也說得剛剛好，可是一回到家就摘下面具，對著牆壁講一整晚的話。這沒什麼不好，每個人都戴著面具，只是你的面具底下，好像還藏著一對長耳朵。"
		},
		new string[]{
			"你這一生，就是一場病的展覽",
			"病態人生大師",
			"你的人生從頭到尾都不太正常，而且你樂在其中。別人怕黑，你在黑暗裡交朋友；別人怕孤單，你跟自己的影子聊得可開心了。長頸鹿仰望你，兔子崇拜你，只有你媽還在假裝你很正常。"
		}
	};

	string[][] genealogy = new string[][]{
		new string[]{
			"你的祖宗，正常得讓人好失望",
			"清白老實世家",
			"翻遍族譜，你家祖先個個勤勞樸實，種田的種田，讀書的讀書，連一個怪人都找不到。這種家族在有病界實在沒地位，逢年過節連兔子都懶得來拜訪。想讓家族發揚光大，只能靠你自己努力有病了。"
		},
		new string[]{
			"祖先裡，好像混了幾個怪傢伙",
			"家族小有病史",
			"你家祖先大致上還算正常，但總有那麼幾位喜歡半夜對著月亮說話，或堅持自己養的長頸鹿會算命。這些怪傢伙被藏在族譜最角落，沒人敢提起，可是他們的血，正靜靜地在你身上流著。"
		},
		new string[]{
			"哇，你家祖宗個個都病得不輕",
			"百年有病名門",
			"你的祖先世世代代都有病，曾曾祖父把兔子當家臣，曾祖母跟長頸鹿拜了把子，祖墳還得蓋得特別高才放得下。這麼有病的血統可是名門中的名門，清明節記得多燒點紙錢，感謝他們的遺傳。"
		}
	};

	internal string[] GetDailyAnalysis(int score) { return Result(daily, 1, score); }
	internal string[] GetPersonalityAnalysis(int score) { return Result(personality, 4, score); }
	internal string[] GetGenealogyAnalysis(int score) { return Result(genealogy, 7, score); }

	/// <summary>
	/// Maps a 0-100 score to its band: 0 under 60, 1 for 60-79, 2 for 80 and up.
	/// </summary>
	int Band(int score)
	{
		return score < 60 ? 0 : (score < 80 ? 1 : 2);
	}

	/// <summary>
	/// Builds the six result fields; the picture id is firstId plus the band.
	/// </summary>
	string[] Result(string[][] texts, int firstId, int score)
	{
		int band = Band(score);
		int id = firstId + band;
		string[] t = texts[band];
		return new string[]{ t[0], t[1], t[2], "BigWord/Big" + id + "_0", "BigWord/Big" + id + "_1", id.ToString() };
	}
}
