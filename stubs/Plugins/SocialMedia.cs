// Stand-in for the sign-in (Facebook, Twitter), billing and rate-the-app plugin: headless and
// offline, nobody is signed in, sign-in is refused, and billing answers unpaid unless a test sets
// billingPaid.
using UnityEngine;

public class SocialMedia
{
	public static string fbUserName;

	// Only tests set this: then InAppPurchase is paid and credits the product's amount.
	public static bool billingPaid;

	public void InitializeFacebook()
	{
	}

	public void FacebookExtedSessionToken()
	{
	}

	public void InitializeTwitter()
	{
	}

	public void InitializeInAppPurchase()
	{
	}

	public void LaunchRateAppMessage(bool testMode, int launchesUntilPrompt, int hoursUntilPrompt, string title, string message)
	{
	}

	public bool FacebookIsSessionValid()
	{
		return false;
	}

	public void GetFacebookUserInfo()
	{
		Debug.Log("facebook: sign-in is not available");
	}

	public void FacebookLogin()
	{
		Debug.Log("facebook: sign-in is not available");
	}

	public bool TwitterIsLoggedIn()
	{
		return false;
	}

	public string TwitterGetUsername()
	{
		return null;
	}

	public void TwitterLogin()
	{
		Debug.Log("twitter: sign-in is not available");
	}

	public void InAppPurchase(string productId)
	{
		if (!billingPaid)
		{
			Debug.Log("billing: purchase of " + productId + " refused, billing is not available");
			return;
		}
		Debug.Log("billing: purchased " + productId);
		StoreManager.AddToCurrency(int.Parse(productId));
	}
}
