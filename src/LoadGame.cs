/*
 * Boot scene script. Awake sets up Facebook, Twitter, the rate-app prompt, achievements and in-app
 * purchases through a local SocialMedia instance. Start then loads scene 1 asynchronously.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour {

	
	void Awake()
	{
	
		SocialMedia socialMedia = new SocialMedia();
		socialMedia.InitializeFacebook();
		socialMedia.FacebookExtedSessionToken();
		socialMedia.InitializeTwitter();
      	socialMedia.LaunchRateAppMessage(false, 5, 24, "Rate Ring Master", "If you enjoy playing Ring Master, we would appreciate you rating it on the store\nIt won't take more than a minute\nThanks for your support");
		
		AchievmentsManager.SetAch();
		socialMedia.InitializeInAppPurchase();

	}
	// Use this for initialization
	void Start () 
	{
	
		Application.LoadLevelAsync(1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
