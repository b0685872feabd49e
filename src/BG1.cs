/*
 * Animates a background: Start launches ShowEffect, an endless flicker loop on the darkEffe tween,
 * while SetItem and ShowItem turn on entries of the nine-slot items array by 1-based id. ShowItem
 * also flashes the itemEffe highlight with that item's sprite, and logs a screen name through
 * GoogleAnalytics when an instance exists.
 */
using UnityEngine;
using System.Collections;

public class BG1 : MonoBehaviour
{
    public TweenAlpha darkEffe,itemEffe;
    public GameObject[] items = new GameObject[9]; 

    void Start()
    {
        ReadyEffect();
    }

    void ReadyEffect()
    {
        // Stopping by name first keeps repeated calls from running two flicker loops at once.
        StopCoroutine("ShowEffect");
        StartCoroutine("ShowEffect");
    }

    IEnumerator ShowEffect()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            darkEffe.ResetToBeginning();
            darkEffe.PlayForward();
            yield return new WaitForSeconds(0.7f);

            // The three restarts come 0.15 s apart, so each play is cut short; the 0.8 s duration
            // set last is also what the next loop's first play uses.
            for (int i = 0; i < 3;i++ )
            {
                darkEffe.ResetToBeginning();
                if (i < 2) 
                {
                    darkEffe.duration = 0.2f;
                }
                else
                {
                    darkEffe.duration = 0.8f;
                }
                darkEffe.PlayForward();
                yield return new WaitForSeconds(0.15f);
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    void SetItem(int id)
    {
        if (id == 0)
            return;

        // For example, id 3 activates items[0] to items[2].
        for (int i = 0; i < id; i++)
        {
            items[i].SetActive(true);
        }
    }

    IEnumerator ShowItem(int id)
    {
        GoogleCollectionLog(id);

        itemEffe.GetComponent<UISprite> ().spriteName = string.Format ("item{0}_w",id);

        itemEffe.gameObject.SetActive(true);
        // Ids are 1-based, so id 1 maps to items[0].
        items[id-1].SetActive(true);
        itemEffe.ResetToBeginning();
        itemEffe.PlayForward();
        yield return new WaitForSeconds(itemEffe.duration);
        itemEffe.gameObject.SetActive(false);
    }

    void GoogleCollectionLog(int id)
    {
        if (!GoogleAnalytics.instance)
            return;

        string path = string.Format ("[景品{0}] ",id);
        // Ids 1 to 9 append a label after the bracketed prefix; any other id replaces the whole
        // path with an error tag that carries the id.
        switch (id)
        {
            case 1:
                path +="垃圾桶";
                break;
            case 2:
                path +="面具";
                break;
            case 3:
                path +="人臉";
                break;
            case 4:
				path +="書包";
                break;
            case 5:
				path +="全家福";
                break;
            case 6:
				path +="排水孔";
                break;
            case 7:
				path +="魚缸";
                break;
            case 8:
				path +="窗戶";
                break;
            case 9:
				path +="魔術方塊";
                break;
		    default:
				path ="[景品] Error-"+id;
                break;
        }
        GoogleAnalytics.instance.LogScreen(path);
    }
}
