/*
 * Plays the collected-item reveal page and its closing animation. Collec_ShowItem reads the saved
 * item count from PlayerPrefs, fills the clue and description labels, sets the item sprites, then
 * enables the effe_in tweens in stages with sounds before clearing lockOpration. ButtonClick
 * ignores clicks until that unlock, then runs the effe_out sequence and asks the MenuManager to
 * close the page, choosing the message by autoUpdate. The audio property relies on the AudioSource
 * this component requires.
 */
using UnityEngine;
using System.Collections;
[RequireComponent (typeof (AudioSource))]
public class CollectionSystem : MonoBehaviour
{
    public UISprite effeCap;
    

    public UILabel[] text;
    public AudioClip[] sound;
    public UITweener[] effe_in = new UITweener[6];
    public UITweener[] effe_out = new UITweener[6];
    bool autoUpdate = true;
    string[] discription = new string[]
    {
        "他想殺了某個人....嗯，我們都想過要殺人，但我們與他最大的不同，就是差在執行與否，至於她殺了...嘛，誰在乎呢 ? - < 九之一 >",
        "每個人都戴著面具生存著，但是要記住，千萬不能隨意剝奪別人的面具，不然...他會生氣得發了狂的剪自己的兔子耳朵 - < 九之二 >",
        "幻聽，就像有人在耳旁細語般，他可以聽見些什麼，但我不確定是不是因為他耳朵特別長的關係... 話說，他聽得可入迷了 - < 九之三 >",
        "每個人都想快快長大，但他偏偏挑了個不太正常的途徑，理論上這是一個滿懷青春的日子，再說一次...是「理論上」 - < 九之四 >",
        "家的定義是什麼? 他總是思考著這個問題，看著這幅不太清楚的照片，好像想起了些什麼? 好比關於長頸鹿的尾巴- < 九之五 >",
        "他盯著排水孔，突然，排水孔冒出滾滾鮮血，他嚥了嚥口水，「真是個有病的地方」邊說著邊露出一抹微笑 - < 九之六 >",
        "他一直覺得有人在看他，是一個空洞的眼神，沒有靈魂的目視，就像勞碌的人生，沒有生命力，盲目，是死的 - < 九之七 >",
        "他望著窗外的天空，多麼希望現在來場痛快的血雨，把這個骯髒的世界清洗乾淨，就像一群兔子狂奔的雨 - < 九之八 >",
        "這個世界沒有所謂的正確答案，魔術方塊的正解並不存在，基本上，正解的產生是因為你的解釋，你的腦袋跟...你的立場 - < 九之九 >"
    };

    string[] clue = new string[]
    {
        "呀，不能忘本。所謂祖先有沒有病這回事...實在很讓人好奇吶",
        "跟著腳印，每天都要找尋長頸鹿的蹤跡～三三三一一一二二二三",
        "是一段悠揚的音樂呢!! 兔子群裡面，是誰最會彈琴呢?",
        "黑色長頸鹿在舞台上抬著收音機唱RAP，YO了整整20次",
        "兔子把占卜結果撕爛「長頸鹿們從來沒有看完18萬035毫秒!」",
        "百頁書可以評斷吉凶，尤其在第77跟第99頁，長頸鹿務必要看一下",
        "「中途離場是對生命的不尊重!」兔子對長頸鹿這麼說「但我還是想這麼做」",
        "嘗試想像自己是隻兔子，想個五次就好，太少會憂鬱，太多會真的得病",
        "有些人脖子上會掛領帶，有些人會掛識別證，有些兔子....."
    };

    IEnumerator Collec_ShowItem(int num)
    {
        yield return new WaitForSeconds(0.5f);
        int itemNum = PlayerPrefs.GetInt("Sick_itemNum");
        
        // The clue always comes from the saved count, before num can override it; a saved count of
        // 0 would index -1.
        text[1].text = clue[itemNum - 1];
        // A positive num shows that specific item and clears autoUpdate, which later selects the
        // Unauto close message; 0 or less shows the latest saved item.
        if (num > 0)
        {
            autoUpdate = false;
            itemNum = num;
        }

        text[0].text = discription[itemNum - 1];

        
        effe_in[1].GetComponent<UISprite>().spriteName = string.Format ("item{0}", itemNum);		
        effe_in[2].GetComponent<UISprite>().spriteName = string.Format ("item{0}_w", itemNum);
        effeCap.spriteName = string.Format ("item{0}_w", itemNum);
        audio.PlayOneShot (sound [4]);
        effe_in[0].gameObject.SetActive (true);
        yield return new WaitForSeconds (0.4f);
        effe_in[1].gameObject.SetActive (true);
        effe_in[2].gameObject.SetActive (true);
        yield return new WaitForSeconds (effe_in[1].duration);
        // Enables effe_in 3, 4 and 5 one after another, each waiting its own tween duration; sound
        // 2 plays for 4 and 5 only.
        for (int i = 3; i < 6; i++) 
        {
            if(i != 3)
                audio.PlayOneShot (sound [2]);
            effe_in[i].gameObject.SetActive (true);
            yield return new WaitForSeconds (effe_in[i].duration);
        }
        lockOpration = false;
    }


    /// <summary>
    /// Starts locked, so clicks are ignored until Collec_ShowItem finishes its reveal.
    /// </summary>
    bool lockOpration = true;
    IEnumerator ButtonClick(int id)
    {
        if (lockOpration)
            yield break;
        
        lockOpration = true;

        audio.PlayOneShot (sound [3]);
        effe_in[4].GetComponent<UISprite> ().color = Color.gray;
        yield return new WaitForSeconds (0.2f);
        effe_in[4].GetComponent<UISprite> ().color = Color.white;

        // The first three out tweens are shortened to 0.2 s so the wait on effe_out[0].duration
        // covers all of them.
        effe_out [0].duration =  effe_out [1].duration = 0.2f;
        effe_out [2].duration = 0.2f;

        audio.PlayOneShot (sound [2]);

        effe_out [0].PlayReverse ();
        effe_out [1].PlayReverse ();
        effe_out [2].PlayReverse ();

        yield return new WaitForSeconds (effe_out [0].duration);

        // The parents' alpha is zeroed after the reversed tweens so they stay hidden.
        effe_out [0].transform.parent.GetComponent<UISprite> ().alpha = 0;
        effe_out [1].transform.parent.GetComponent<UISprite> ().alpha = 0;
        
        effe_out [3].PlayForward ();
        yield return new WaitForSeconds (effe_out [3].duration);

        audio.PlayOneShot (sound [2]);
        effe_out [4].GetComponent<UISprite> ().color = Color.white;
        effe_out [4].duration = 0.3f;
        effe_out [4].PlayReverse ();
        effe_out [5].PlayForward ();
        yield return new WaitForSeconds (effe_out [4].duration);
        // effe_out is indexed up to 6 here, so it needs at least seven entries.
        effe_out [6].PlayForward ();
        yield return new WaitForSeconds (effe_out [6].duration);

        // A MenuManager must exist in the scene; the close message passes this page's GameObject.
        MenuManager menu = FindObjectOfType(typeof(MenuManager)) as MenuManager;
        if (autoUpdate)
            menu.SendMessage("CloseItemShowPage",gameObject);
        else
            menu.SendMessage("CloseItemShowPage_Unauto",gameObject);
    }
}
