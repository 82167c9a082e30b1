/*
 * Drives the level-cleared panel. Start attaches it to the GUI camera 500 units off its rest
 * offset. Every FixedUpdate keeps the game paused and calls Show, which slides the panel back,
 * counts the score and currency toward the GameStats totals, and plays the high-score animation
 * when the score beats the last high score. The remaining methods reload the level, load scene 1
 * with a chosen menu, or check the connection before offering a Facebook or Twitter post.
 */
using UnityEngine;
using System.Collections;

public class HUD_levelCleared : MonoBehaviour
{

//variables
public tk2dTextMesh Score;
public tk2dTextMesh Currency;
public tk2dTextMesh Collected;
public tk2dTextMesh Bonus;
	
	static bool playAnimation;
	int scoreVal;
	int currencyVal;
	
SocialMedia socialMedia;
	
public GameObject loading;
public tk2dAnimatedSprite highScoreAnimation;
public tk2dTextMesh highScoreText;

tk2dCameraAnchor anchor;	
Camera cam2d;
	
	//executed after the scene is loaded
void Start()
{
		
	cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
	anchor = gameObject.GetComponent<tk2dCameraAnchor>();
	anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera> ();	
	anchor.mainCamera = cam2d;
	// The panel starts 500 units off its offset, and Show lerps it back toward 0.
	anchor.offset.y += 500;
	transform.parent = cam2d.transform;
		
	socialMedia = new SocialMedia();
		
	Hide_PauseButton.Active = false;
	playAnimation = true;
}
	
	IEnumerator DoScore()
	{
		yield return new WaitForSeconds(0.3f);
		
		if (GameStats.Score > GameStats.LastHighScore)
				HighScore();
		
		// The counter snaps to the final score when it is within 100 or already higher. Otherwise
		// it moves a fraction of the gap: from 0 toward 1000 with smoothDeltaTime 0.02, it steps
		// to 100.
		if ( scoreVal  > GameStats.Score ||  Mathf.Abs(GameStats.Score - scoreVal) <100)
			scoreVal  = GameStats.Score ;
		else
			scoreVal  = (int)Mathf.Lerp(scoreVal,GameStats.Score,Time.smoothDeltaTime*5);
	
		string txt = scoreVal.ToString();
		
		
		Score.text = txt;
		Score.Commit();
		
	
	}
	
	void DoEU()
	{
		Bonus.text = GameStats.BonusCurrency.ToString();
		Bonus.Commit();
		
		Collected.text = GameStats.LevelCurrency.ToString();
		Collected.Commit();
		
		// This uses the same snapping as the score counter, with a smaller lerp factor of
		// smoothDeltaTime*2.
		if ( GameStats.LevelCurrency + GameStats.BonusCurrency - currencyVal < 100)
			currencyVal  = GameStats.LevelCurrency + GameStats.BonusCurrency;
		else
			currencyVal  = (int)Mathf.Lerp(currencyVal, GameStats.LevelCurrency + GameStats.BonusCurrency,Time.smoothDeltaTime*2);
		
		Currency.text = ( currencyVal  ).ToString();
		
		Currency.Commit();
	}
	
	void HighScore()
	{
		// playAnimation lets the animation and label be set only once per showing; ShowMesssage
		// raises it again.
		if (playAnimation)
		{
		
		highScoreAnimation.Play();
		highScoreText.text = "New High Score";
		
		playAnimation = false;
		
		}
			
		// This starts on every call while the score is a high score, and each coroutine reveals
		// one more character after 0.1 seconds.
		StartCoroutine(TextAnimation(highScoreText));
	}

	
	IEnumerator TextAnimation(tk2dTextMesh  txt)
	{
			yield return new WaitForSeconds(0.1f);
		if (txt.maxChars < txt.text.Length )
		{
			txt.maxChars ++;
		}
	
			txt.Commit();
	}	
	
	static bool playSound;
void Show()
{
		// playSound is static and only ShowMesssage sets it, so the clip plays once per call to
		// it.
		if (playSound)
		{
			audio.PlayOneShot(audio.clip);
			playSound = false;
		}
			
		// A new DoScore starts every step, so each score update lands 0.3 seconds after the step
		// that started it.
		StartCoroutine(DoScore());
		DoEU();
		
	
		anchor.offset.y = Mathf.Lerp(anchor.offset.y,0,Time.smoothDeltaTime *5);
}	
	
void FixedUpdate()
{
		GameMind.PauseGame = true;
		
		
		Show();

}

void Reset()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	
	/// <summary>
	/// Static, so other scripts can rearm the sound and the high-score animation and hide the pause
	/// button and top bar.
	/// </summary>
	public static void ShowMesssage()
	{
	playAnimation = true;
	playSound = true;
	 Hide_PauseButton.Active = false;
	 HideUpBar.Active = false;	
	}
	
	/// <summary>
	/// Sets the static menu choice, then loads scene 1 asynchronously behind the loading prefab;
	/// the next two methods differ only in the menu value.
	/// </summary>
	void GoToMenus()
	{
		
	CameraMovement.MenuToLoad = CameraMovement.Menu.nullMenu;
            
	Instantiate(loading);
	Application.LoadLevelAsync(1);

	}
	
	void GoToAch()
	{
	

		CameraMovement.MenuToLoad = CameraMovement.Menu.AchievementsMenu;
            
	Instantiate(loading);
	Application.LoadLevelAsync(1);
		
	}
	
	void GoToStore()
	{
	

		CameraMovement.MenuToLoad = CameraMovement.Menu.StoreMenu;
            
	Instantiate(loading);
	Application.LoadLevelAsync(1);
		
	}
	
	IEnumerator FacebookButton()
	{
		//check for internet connectioon
		float duration = 0;
		float connectionTimeOut = 7;
		WWW www = new WWW("http://www.google.com/");
		EtceteraAndroid.showProgressDialog( "Checking", "Checking Internet Connection");
		
		// Polls the request each frame for up to 7 seconds of summed deltaTime; an error or a
		// timeout shows the failure alert.
		while (!www.isDone && duration < connectionTimeOut && www.error == null)
		{
				duration += Time.deltaTime;
				yield return 0;
		}
		
		if (www.error != null || duration >= connectionTimeOut)
		{			
				EtceteraAndroid.hideProgressDialog();
				EtceteraAndroid.showAlert("Failed", "No internet connection" , "Ok" );
		}
		else
		
		{
			
		EtceteraAndroid.hideProgressDialog();
	
		if (socialMedia.FacebookIsSessionValid())
		{

					// With no cached user name, this press requests the user info instead of
					// showing the post alert.
					if (SocialMedia.fbUserName == null)
						socialMedia.GetFacebookUserInfo();
					else
						EtceteraAndroid.showAlert(SocialMedia.fbUserName,
							"Has just played RingMaster and scored " + GameStats.Score.ToString()
							,"Post","Cancel");

		}
		else		
		{
			EtceteraAndroid.showToast( "Please loging to your Facebook account", true );
			socialMedia.FacebookLogin();
		}
		
		}
	}

	
	/// <summary>
	/// Runs the same connection check as FacebookButton, then shows the tweet alert or starts a
	/// Twitter login.
	/// </summary>
	IEnumerator TwitterButton()
	{
		//check for internet connectioon
		float duration = 0;
		float connectionTimeOut = 7;
		WWW www = new WWW("http://www.google.com/");
		EtceteraAndroid.showProgressDialog( "Checking", "Checking Internet Connection");
		
		while (!www.isDone && duration < connectionTimeOut && www.error == null)
		{
				duration += Time.deltaTime;
				yield return 0;
		}
		
		if (www.error != null || duration >= connectionTimeOut)
		{			
				EtceteraAndroid.hideProgressDialog();
				EtceteraAndroid.showAlert("Failed", "No internet connection" , "Ok" );
		}
		else
		
		{
			
			EtceteraAndroid.hideProgressDialog();

			if (socialMedia.TwitterIsLoggedIn())
			{
						EtceteraAndroid.showAlert(socialMedia.TwitterGetUsername(), 
								"I just played RingMaster and scored "
								+ GameStats.Score.ToString(),"Tweet","Cancel");
			}
			else		
			{
				EtceteraAndroid.showToast( "Please loging to your Twitter account", true );
				socialMedia.TwitterLogin();
			}
		
		}
	}

	void GameCenterButton()
	{
	}
}
