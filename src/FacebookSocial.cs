/*
 * Posts a quiz result to the player's Facebook feed through the FB SDK and then removes itself.
 * Init stores the share texts and starts FB.Init. OnInitComplete, or LoginCallback after a login,
 * leads to FBFeed once the user is logged in. Callback runs whether the post failed or not: it
 * records the share in PlayerPrefs, logs out and destroys this component.
 */
using UnityEngine;

public class FacebookSocial : MonoBehaviour
{
	string commentTitle = string.Empty;
	string commentText  = string.Empty;
	string picURL		= string.Empty;
	string thinking		= "測出結果的瞬間...我傻了....";
	#region FB initial complete
	void OnInitComplete()
	{
		Debug.Log ("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		if (FB.IsLoggedIn) 
		{
			ReadyToShare();
		} 
		else
		{
			// A cancelled or failed login is only logged, so nothing is posted and the component
			// stays attached.
			FB.Login("user_friends", LoginCallback);    
		}

	}
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	#endregion

	#region FB login callback 
	void LoginCallback(FBResult result) 
	{
		if (result.Error != null) 
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		else if (!FB.IsLoggedIn) 
		{
			Debug.Log("Login cancelled by Player");
		}
		else 
		{
			Debug.Log("Login was successful!");
			ReadyToShare();
		}
	}
	#endregion 
	string appLink = "https://play.google.com/store/apps/details?id=com.renvevel.sickgame";
	void ReadyToShare()
	{
		FBFeed();
	}

	private void FBFeed()
	{
		FB.Feed(string.Empty, "http://www.quizsite.example/", "我今日的病測結果: " + commentTitle, thinking, commentText, picURL, string.Empty, string.Empty, string.Empty,string.Empty, null, Callback);
	}

	/// <summary>
	/// Expects at least four entries in this order: title, comment text, picture URL and the extra
	/// line passed to the feed.
	/// </summary>
	internal void Init(string[] info)
	{
		commentTitle= info [0];
		commentText = info [1];
		picURL		= info [2];
		thinking	= info [3];

		if (Application.platform == RuntimePlatform.IPhonePlayer)
			appLink = "http://itunes.apple.com/app/id583798880";
		FB.Init(OnInitComplete, OnHideUnity);
	}

	void Callback(FBResult result) 
	{
		if (string.IsNullOrEmpty(result.Error)) 
		{
			Debug.Log("Success Response:\n");
		}
		else 
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		
		PlayerPrefs.SetInt("Sick_Shared",1);
		FB.Logout();

		Destroy (this);
	}
}
