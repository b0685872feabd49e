/*
 * Resets every tween in effe to its start, waits one second, then plays them all forward once;
 * ReadyEffect stops any earlier run by name first, so repeated calls do not overlap.
 */
using UnityEngine;
using System.Collections;

public class BG2 : MonoBehaviour
{
    public UITweener[] effe;

    void Start()
    {
        ReadyEffect();
    }

    void ReadyEffect()
    {
        StopCoroutine("ShowEffect");
        StartCoroutine("ShowEffect");
    }

    IEnumerator ShowEffect()
    {
        foreach(UITweener t in effe)
        {
            t.ResetToBeginning();
        }

        yield return new WaitForSeconds(1f);
        
        foreach (UITweener t in effe)
        {
            t.PlayForward();
        }
    }
}
