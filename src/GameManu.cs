/*
 * Handles the game menu: Start picks the title sprite from SickGame.gametype, and ButtonClick,
 * reached with ids from ButtonClick components, runs one of two transitions and forwards the
 * chosen button sprite to the GameManager.
 */
using UnityEngine;

public class GameManu : MonoBehaviour
{
    public UILabel progress = null;                     // GUI - 遊戲進度文字
    public UISprite[] titlePic;
    public UITweener[] title,fadeout;
    public TweenAlpha blackplane;
    /// <summary>
    /// Once a click sets it, nothing in this class clears it, so the menu accepts one click.
    /// </summary>
    bool lockOpration = false;
    public UISprite[] button = new UISprite[3]; 

    void Start()
    {
        foreach (UISprite sprite in titlePic)
        {
            sprite.spriteName = string.Format ("Title{0}", (int)SickGame.gametype);
        }
    }

    void SetProgress(string str)
    {
        progress.text = str;
    }

    // ---------------------------------------------------------------------
    // 按鈕被點擊回傳事件
    // ---------------------------------------------------------------------
    void ButtonClick(int id)
    {
        if (lockOpration)
            return;
        lockOpration = true;

        // Even ids quickly fade out the fadeout group and play the title tweens; odd ids fade in
        // the black plane.
        if (id % 2 == 0)
        {
            foreach (UITweener t in fadeout)
            {
                t.duration = 0.2f;
                t.PlayReverse ();
            }
            
            foreach (UITweener t in title)
            {
                t.PlayForward ();
            }
        }
        else
        {

            blackplane.PlayForward();
        }


       GameManager gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
       // id must index into button, so it stays below the array's length.
       gameManager.SendMessage("GameMenuClick",button[id]);
       
    }
}
