using UnityEngine;

/* 
 * This is a plugin for Inapp-Billing support.
 * 1、Create an gameobject named "IabPlugin", and add this script to this gameobject
 * 2、Replace the "base64publickey" string by yours
 * 
 * */

public class IabPlugin : MonoBehaviour{
	#region Variables
	AndroidJavaObject mIABObj = null;
	
	//You must change it with your own base64publickey
	private string base64publickey = "YOUR_BASE64_PUBLIC_KEY";
	#endregion
	
	#region Overload Unity Methods
	void Start (){
		
		if (Application.platform != RuntimePlatform.Android) {
			Destroy (this);
			return;
		}
		
		//Check if there is any other IabPlugin instance. There can be only one!
		IabPlugin plugin = FindObjectOfType (typeof(IabPlugin)) as IabPlugin;
		// A found instance on another GameObject wins, and this whole GameObject is removed.
		if (plugin != null && plugin.gameObject != gameObject) {
			Debug.LogError ("IabPlugin has exsited");
			Destroy (gameObject);
			return;
		}
		
		//Create androidjavaobject
		mIABObj = new AndroidJavaObject ("com.mars.plugins.InAppBilling", new object[]
		{
			base64publickey,
			name
		}
		);
	}
	
	void OnGUI (){
		if (mIABObj == null) {
			return;
		}
		
		GUI.skin.button.fontSize = 50;
		// Buttons span 35–45% and 55–65% of screen height, so they never overlap.
		if (GUI.Button (new Rect (Screen.width*0.1f, Screen.height*0.35f, Screen.width*0.8f, Screen.height*0.1f), "Buy Fullversion")) {
			Purchase ("fullversion", "0", "haha");
		}

		if (GUI.Button (new Rect (Screen.width*0.1f, Screen.height*0.55f, Screen.width*0.8f, Screen.height*0.1f), "Fullversion Check")) {
			mIABObj.Call ("IsPurchase", "fullversion");
		}
	}
	
	void OnApplicationQuit (){
		if (mIABObj == null) {
			return;
		}
		
		// Native cleanup must run before Dispose releases the Java reference.
		mIABObj.Call ("dispose");
		
		mIABObj.Dispose ();
		// Cleared so OnGUI draws nothing afterwards.
		mIABObj = null;
	}
	#endregion
	
	#region Billing Event Callbacks
	//Starts a purchase through the native plugin.
	//Make sure that there is a gameobject named 'IabPlugin' at Unity for SendMessage.
	public void Purchase (string purchaseitem, string code, string payload){
		Debug.Log ("call purchase");
		// Requires Start to have created mIABObj; off Android it stays null.
		mIABObj.Call ("purchase", purchaseitem, code, payload);
	}

	//Callback for purchasing, this will tell the purchasing state
	public void PurchaseState(string state) {
		Debug.Log ("PurchaseState: " + state);
	}
	
	//Check item purchased or not, if the product has been purchased, the value of isqurchased is not string.Empty 
	//if not purchased ,the value of isqurchased is string.Empty
	public void IsPurchaseCallBack(string isqurchased) {
		// An empty string means not purchased; any other value is logged as purchased.
		if(isqurchased != string.Empty) {
			Debug.Log("Item is qurchased\r\n" + isqurchased);
		}else {
			Debug.Log("Item is not qurchased");
		}
	}
	#endregion
}
