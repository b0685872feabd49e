/*
 * Runs the opening logo sequence and hands off to the next scene. Start caps the frame rate,
 * initialises SickGame, on iPhone and Android starts Heyzap with interstitial and video listeners,
 * and on Android creates the iabWrapper prefab when no instance exists. It then fades the logo,
 * white and version tweens in and out over five seconds and starts ShowExplanation, which unlocks
 * input, shows the explanation sprite for another five seconds and calls NextScene. Any key after
 * that unlock stops the explanation and goes straight to NextScene.
 */
using UnityEngine;
using System.Collections;

public class LogoManager : MonoBehaviour
{
    public UISprite sprite;
    public TweenAlpha white,version;
    public bool lockOpration = true;

    IEnumerator Start()
    {
        Application.targetFrameRate = 60;

        SickGame.Init ();
        TweenAlpha alpha = sprite.GetComponent<TweenAlpha> ();

        if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.Android )
        {
            // Automatic fetching is disabled, so each ad is fetched explicitly here and again
            // inside the listeners.
            HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
            
            HZInterstitialAd.fetch ("default");
            HZVideoAd.fetch ("default");
            HZInterstitialAd.AdDisplayListener listener_Interstitial = 
                delegate(string adState, string adTag) {
                    // After an ad closes, the next one is fetched, the shared audio volume goes
                    // back to 1 and a Game scene returns to Menu; failed shows and failed fetches
                    // only refetch.
                    if (adState.Equals ("hide")) {
                        HZInterstitialAd.fetch ("default");
                        if (SickGame.aSource != null)
                            SickGame.aSource.volume = 1;
                        if(Application.loadedLevelName == "Game")
                            Application.LoadLevel ("Menu");
                    }

                    if (adState.Equals ("failed")) {
                        HZInterstitialAd.fetch ("default");
                    }

                    if (adState.Equals ("fetched_failed")) {
                        HZInterstitialAd.fetch ("default");
                    }
                };
            HZInterstitialAd.setDisplayListener (listener_Interstitial);





            // Mirrors the interstitial listener for video ads.
            HZVideoAd.AdDisplayListener listener_Video = 
                delegate(string adState, string adTag) 
                {
                    if ( adState.Equals("hide") ) 
                    {
                        HZVideoAd.fetch("default");
                        if(SickGame.aSource != null)
                            SickGame.aSource.volume = 1;
                        if(Application.loadedLevelName == "Game")
                            Application.LoadLevel ("Menu");
                    }
                    
                    if ( adState.Equals("failed")) 
                    { 
                        HZVideoAd.fetch("default");
                    }
                    
                    if ( adState.Equals("fetched_failed"))
                    { 
                        HZVideoAd.fetch("default");
                    }
                };
            HZVideoAd.setDisplayListener (listener_Video);
        }
		
        if(IABCheck())
        {
            // Yielding the new object waits one frame before the fades begin.
            yield return Instantiate(Resources.Load("iabWrapper"));
        }

        alpha.PlayForward ();
        white.PlayForward ();
        version.PlayForward ();
        // The wait is 5 s minus one fade: with a 1 s tween the sprite fades in over 1 s, stays
        // full for 3 s, then fades out for 1 s.
        yield return new WaitForSeconds (5f - alpha.duration);
        alpha.PlayReverse ();
        white.PlayReverse ();
        version.PlayReverse ();
        yield return new WaitForSeconds (alpha.duration);

        StartCoroutine("ShowExplanation");
    }

    bool IABCheck()
    {
        if (Application.platform != RuntimePlatform.Android)
            return false;

        if (iabWrapper.g_inst)
            return false;

        return true;
    }

    void Update()
    {
        // lockOpration starts true by default and ShowExplanation is what clears it, so keys do
        // nothing during the logo.
        if (!lockOpration && Input.anyKeyDown)
        {
            lockOpration = true;
            StopCoroutine("ShowExplanation");
            NextScene();
        }
    }

    IEnumerator ShowExplanation()
    {
        lockOpration = false;
        sprite.alpha = 0;
        sprite.spriteName = "Explanation";
        TweenAlpha alpha = sprite.GetComponent<TweenAlpha> ();
        alpha.PlayForward ();

        yield return new WaitForSeconds (5f - alpha.duration);
        alpha.PlayReverse ();
        yield return new WaitForSeconds (alpha.duration);

        NextScene();
    }

    void NextScene()
    {
        // A missing Sick_FirstPlay key reads as 0, so the first launch goes to FirstQues; later
        // launches play the movie, which input can skip, and open Menu.
        if (PlayerPrefs.GetInt ("Sick_FirstPlay")==0)
        {
            Application.LoadLevel("FirstQues");
        }
        else
        {
            Handheld.PlayFullScreenMovie("MOVIE.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
            Application.LoadLevel("Menu");
        }

    }
}
