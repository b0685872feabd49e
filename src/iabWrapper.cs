using UnityEngine;

/// <summary>
/// Sits beside IabPlugin on the "iabWrapper" prefab and is kept across scenes; it buys the full
/// version and hears the plugin's answer.
/// </summary>
public class iabWrapper : MonoBehaviour
{
	public static iabWrapper g_inst;

	void Awake()
	{
		g_inst = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Shows the loading overlay until IsPurchaseCallBack answers.
	/// </summary>
	public static void BuyFullVersion()
	{
		Instantiate(Resources.Load("PurchaseLoading"));
		g_inst.GetComponent<IabPlugin>().Purchase("fullversion", "0", string.Empty);
	}

	/// <summary>
	/// Not empty means bought: the full version is saved and WinPurchase replaces the overlay; a
	/// purchase made through the overlay is logged by the menu.
	/// </summary>
	void IsPurchaseCallBack(string isqurchased)
	{
		PurchaseLoading loading = FindObjectOfType(typeof(PurchaseLoading)) as PurchaseLoading;
		if(isqurchased != string.Empty)
		{
			PlayerPrefs.SetInt("Sick_FullVersion", 1);
			PlayerPrefs.SetString("Sick_InAppTranding", isqurchased);
			if(loading != null)
			{
				Instantiate(Resources.Load("WinPurchase"));
				MenuManager menu = FindObjectOfType(typeof(MenuManager)) as MenuManager;
				menu.GoogleIncomeLog(0);
			}
		}
		else if(loading != null)
		{
			Destroy(loading.gameObject);
		}
	}
}
