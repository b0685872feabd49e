/*
 * Picks a random greeting line according to the last saved score for the current game type.
 */
using UnityEngine;

public class StartDialogue
{
    /// <summary>
    /// This single line remains when the score is 0 or below; higher scores replace the array with
    /// one of three sets.
    /// </summary>
    string[] dialo = {"嘻嘻，選擇一個最適合的答案吧"};

    internal string GetDialogue()
    {
        int lastGameScore = 0;
        switch (SickGame.gametype)
        {
            case GameType.DailyTest:
                lastGameScore = PlayerPrefs.GetInt ("Sick_LastDailyScore", 0);
                break;
            case GameType.PersonalityTest:
                lastGameScore = PlayerPrefs.GetInt ("Sick_PersonalityScore", 0);
                break;
            case GameType.GenealogyTest:
                lastGameScore = PlayerPrefs.GetInt ("Sick_LastGenealogyScore", 0);
                break;
        }

        // Bands are 1–59, 60–79 and 80 or more, three lines each; an unlisted game type keeps the
        // score at 0.
        if (lastGameScore > 0 && lastGameScore < 60)
        {
            dialo = new string[]{
                "切，你這普通的傢伙，希望別再出現無聊的結果啦",
                "有病一點不是很好? 我想你應該聽不懂，唉",
                "希望這次測驗，可以讓你....嗚嗚"
            };
        }
        else if (lastGameScore >= 60 && lastGameScore < 80)
        {
            dialo = new string[]{
                "上次測出有病的你，今天不知道會怎樣...",
                "前一次測出有病，有沒有留下陰影啊?呵呵",
                "讓我看看你有病的程度有沒有進化吧!! 哈哈"
            };
        }
        else if (lastGameScore >= 80)
        {
            dialo = new string[]{
                "對了，你媽知道你上次測出超有病嗎?",
                "你覺得今天是不是也跟上次一樣? 嘻嘻",
                "哇，你這超級有病的傢伙，還來啊?"
            };
        }
        // The integer Random.Range excludes its maximum, so any index of dialo can come back.
        return dialo[Random.Range (0, dialo.Length)];
    }
}
