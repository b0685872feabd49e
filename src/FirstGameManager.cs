/*
 * Runs the three-question first-play quiz. Start fills questionSystem with question texts and
 * '@'-separated answer triples, enables the answer buttons, fades in the translator and launches
 * ActiveQuestion for question 0. ActiveQuestion shows the current texts, swaps in the matching
 * picture from Resources, animates the buttons and then clears lockOpration. ButtonClick locks
 * input, advances currentQuesID, moves sickSystem's clip offsets, and either starts the next
 * question or, after the last one, records first play, plays the movie and loads Menu.
 */
using UnityEngine;
using System.Collections;

public class FirstGameManager : GameManager {

    public TweenAlpha translator;
	// -------------------------------------------------------
	// 初始設定
	// -------------------------------------------------------
	IEnumerator Start () {
        
		questionSystem.q = new string[]{
				"你覺得下面哪一個敘述最適合自己?",
				"你有沒有發現，上一題沒有你要的答案?",
				"不正常的東西才有正常的真理，你覺得你是正常人嗎?"
		};
		// Each entry holds three answers separated by '@'; ActiveQuestion splits on it and reads
		// exactly three pieces.
		questionSystem.a = new string[]{
				"粉紅色的綠巨人，我由衷熱愛和平@不會說話的鸚鵡人，我很悶騷，很想講話@熱愛洗臉的面具人，臉有點刺刺，卻越洗越髒",
				"不會啊! 我覺得很準確，一語中地呢!!@真的，完全沒有符合我自己的答案，好奇怪@我不知道耶，因為我連我自己是誰都不曉得...",
				"我覺得自己非常非常正常，你為什麼要這樣問呢?@嗯...我不太像是個正常人，你覺得我正常嗎?@我想想，有時候很正常...有時候卻不太正常，我到底是...?"
		};
        questionSystem.quesNumMax = 3;

        foreach (AnswerButton btn in questionSystem.buttons)
        {
            btn.buttonScale.collider.enabled = true;
        }

        yield return new WaitForSeconds (1f);

        translator.PlayForward();

        audio.PlayOneShot (soundEffects[5]);

        // Yielding the assignment sets the index to 0 and waits one frame.
        yield return questionSystem.currentQuesID = 0;

        StartCoroutine(ActiveQuestion());
	}

    IEnumerator ActiveQuestion()
    {
        questionSystem.question.text = questionSystem.q[questionSystem.currentQuesID];
        string[] answer = questionSystem.a[questionSystem.currentQuesID].Split ('@');
        for (int i = 0; i < 3; i++) 
        {
            questionSystem.buttons[i].answer.text = answer[i];
        }

        questionSystem.quesPicAlpha.PlayReverse ();

        yield return new WaitForSeconds (questionSystem.quesPicAlpha.duration);

        // Frees the previous picture before loading the next one.
        Resources.UnloadAsset (questionSystem.quesPic.mainTexture);
        yield return Resources.UnloadUnusedAssets ();
        
        string path = "FirstQues/Q";
        int id = questionSystem.currentQuesID + 1;
        // Resource names are 1-based, e.g. currentQuesID 0 loads FirstQues/Q1.
        Texture quesTexture = Resources.Load(path+id) as Texture2D;
        questionSystem.quesPic.mainTexture = quesTexture;

        yield return quesTexture;

        questionSystem.questionPos.enabled = false;
        questionSystem.questionPos.transform.localPosition = Vector3.zero;
        questionSystem.questionPos.duration = 0.6f;
        questionSystem.questionMask.duration = 0.3f;
        questionSystem.questionMask.PlayForward();
        questionSystem.quesPicAlpha.PlayForward ();

        foreach (AnswerButton btn in questionSystem.buttons)
        {
            btn.mask.color = btn.maskColor;
            btn.buttonScale.from = Vector3.one*1.1f;
            btn.buttonScale.to = Vector3.one;
            btn.buttonScale.PlayForward();
            yield return new WaitForSeconds (0.05f);
            btn.maskAlpha.PlayForward ();
            yield return new WaitForSeconds (0.1f);
        }
        yield return new WaitForSeconds (0.2f);
        lockOpration = false;
    }

	// ---------------------------------------------------------------------
	// 按鈕被點擊回傳事件
	// ---------------------------------------------------------------------
	IEnumerator ButtonClick(int id)
	{
        if (lockOpration)
            yield break;

        lockOpration = true;
        // The translator fades out while the answer to the third question (index 2) is being
        // handled.
        if (questionSystem.currentQuesID >= 2)
        {
            translator.PlayReverse();
        }
        audio.PlayOneShot (soundEffects[5]);

        UISprite spr = questionSystem.buttons[id].buttonScale.GetComponent<UISprite>();
        spr.color = Color.gray;
        yield return new WaitForSeconds (0.2f);
        spr.color = Color.white;

        sickSystem.lerp = 1f;
        // clipOffset[0] gets the position for the current index and clipOffset[1] the one after
        // the increment; 406/3 is 135 by integer division, so index 0 gives y -406, 1 gives -271,
        // 2 gives -136 and 3 gives -1.
        sickSystem.clipOffset[0] = new Vector2(-280, -406+(406/questionSystem.quesNumMax)*questionSystem.currentQuesID);
        // Yielding the post-increment advances the index and waits one frame.
        yield return questionSystem.currentQuesID++;
        sickSystem.clipOffset[1] = new Vector2(-280, -406+(406/questionSystem.quesNumMax)*questionSystem.currentQuesID);
        sickSystem.lerp = 0f;

        StartCoroutine(DeactiveQuestion());

        yield return new WaitForSeconds (1f);
        // After the third answer currentQuesID reaches quesNumMax (3) and the quiz ends.
        if (questionSystem.currentQuesID >= questionSystem.quesNumMax)
        {
            yield return new WaitForSeconds(translator.duration);
            // Setting Sick_FirstPlay to 1 makes LogoManager's NextScene skip this quiz on later
            // launches.
            PlayerPrefs.SetInt("Sick_FirstPlay",1);
            Handheld.PlayFullScreenMovie("MOVIE.mp4", Color.black, FullScreenMovieControlMode.Hidden);
            Application.LoadLevel("Menu");
        }
        else 
        {
            StartCoroutine(ActiveQuestion());
        }
    }
}
