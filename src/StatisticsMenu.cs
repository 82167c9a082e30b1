/*
 * Statistics screen that slides in under the GUI camera. Its text meshes are filled once from
 * PlayerPrefs: currency, high score, total play time in minutes, total distance, and an
 * achievement count out of 27. The back button and Escape return to the main menu by sending
 * setBackToMain to the GUI camera object.
 */
using UnityEngine;

public class StatisticsMenu : MonoBehaviour {
	
	private tk2dCameraAnchor anchor;
	public tk2dButton back;
	private Camera cam2d;
	public tk2dTextMesh HighScoreText;
	public tk2dTextMesh TotalDistance;
	public tk2dTextMesh EnergyUnitsText;
	public tk2dTextMesh AchievmentsText;
	public tk2dTextMesh TotalTimeText;
	
	void Start () 
	{
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		//Get the anchor and all 
		anchor =  this.gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera =  cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;

		anchor.offset.y = 500f;
		
		back.targetObject =cam2d.gameObject;
		back.messageName = "setBackToMain";
		
		if(PlayerPrefs.HasKey("Currency"))
		{
			EnergyUnitsText.text = PlayerPrefs.GetInt("Currency").ToString();
		}
		else
		{
			// When no currency is saved, the screen shows the word "Zero" rather than a digit.
			EnergyUnitsText.text = "Zero";
		}
		EnergyUnitsText.Commit();
		
		if(PlayerPrefs.HasKey("HighScore"))
		{
			HighScoreText.text = PlayerPrefs.GetInt("HighScore").ToString();
		}
		else
		{
			HighScoreText.text = "0";
		}
		HighScoreText.Commit();
		
		if(PlayerPrefs.HasKey("TotalTime"))
		{
			float val = PlayerPrefs.GetFloat("TotalTime");
			// The saved total is divided by 60, e.g. 150 becomes 2.5.
			val = val/60;
			string minutes = val.ToString();
			// Keeps three characters or the whole integer part, whichever is longer: "2.56667"
			// becomes "2.5", "12.345" becomes "12." and "123.45" becomes "123".
			if(minutes.Length > 3)
				minutes = minutes.Remove(Mathf.Max(3, minutes.Split('.')[0].Length));
			TotalTimeText.text = minutes + " Minutes";
		}
		else
		{
			TotalTimeText.text = "0 Minutes";
		}
		// maxChars is sized to the final text so none of it is cut off.
		TotalTimeText.maxChars = TotalTimeText.text.Length;
		TotalTimeText.Commit();
		
		if(PlayerPrefs.HasKey("TotalDistance"))
		{
			TotalDistance.text = PlayerPrefs.GetFloat("TotalDistance").ToString();
		}	
		else
		{
			TotalDistance.text = "0";
		}
		TotalDistance.Commit();
		
		// SetAch runs first, and totalNumberOfAchs is then shown over a fixed total of 27.
		AchievmentsManager.SetAch();
		AchievmentsText.text = AchievmentsManager.totalNumberOfAchs + "/27";
		AchievmentsText.Commit();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Animate the appearence
		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime*5f);
	}
		
	/// <summary>
	/// On StartHide, moves this screen to z 300 and destroys it 0.7 seconds later.
	/// </summary>
	void StartHide()
	{
		transform.position = new Vector3(0.0f,0.0f,300f);
		Destroy(gameObject,0.7f);	
	}
	
	 void GameCenterButton()
	{
	}
	
	void LateUpdate()
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			cam2d.SendMessage("setBackToMain");
		}
	}
}
