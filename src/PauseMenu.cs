/*
 * Pause controller for gameplay. Escape, the pause button, and losing focus or pausing the app all
 * toggle between paused and running. Showing and hiding slide the pause panel a little each frame
 * in Update. Other scripts steer the panel through the static trigger flags and InGameOptions.
 * Replay, options and the levels menu are button callbacks, and the two that leave the level save
 * GameStats first.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour 
{
	public tk2dAnimatedSprite pauseMenu;
	public GameObject loading;
	public bool showPauseMenu;
	public bool hidePauseMenu;
	/// <summary>
	/// Counts accepted toggles; an even count means running and an odd count means paused.
	/// </summary>
	private int PressCounter = 0;
	
	/// <summary>
	/// While true, Escape is left to the options menu instead of toggling pause.
	/// </summary>
	public static bool InGameOptions = false;
	/// <summary>
	/// Static flags other scripts can set; Update applies each one and then clears it.
	/// </summary>
	public static bool triggerHidePauseMenu;
	public static bool triggerShowPauseMenu;
	
	//Pause button
	public tk2dBaseSprite PauseButton;
	private int playSpriteID;
	private int pauseSpriteID;
	
	public Transform pauseButton;
	
	public GameObject optionsMenu;
	// Use this for initialization
	void Start () 
	{	
        playSpriteID = PauseButton.GetSpriteIdByName("Play");
		pauseSpriteID = PauseButton.GetSpriteIdByName("Pausebtn");
		triggerHidePauseMenu = false;
		triggerShowPauseMenu = false;
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && !InGameOptions)
		{
			
			PausePressed();
		}	
		
		if(triggerHidePauseMenu)
		{
			showPauseMenu = false;
			hidePauseMenu = true;
			triggerHidePauseMenu = false;
			}
		if(triggerShowPauseMenu)
		{
			showPauseMenu = true;
			hidePauseMenu = false;
			triggerShowPauseMenu = false;
		}
		
		if(showPauseMenu)
		{
				ShowPauseMenu();
		}
		if(hidePauseMenu)
		{
				HidePauseMenu();
		}	
	}
	
	void ShowPauseMenu()
	{
		// Eases the panel's local y toward 20% of the screen height, e.g. 192 on a 960-pixel
		// screen, covering part of the gap each frame.
		if(pauseMenu.transform.localPosition.y < Screen.height*1.8f)
		{		
			pauseMenu.transform.localPosition = Vector3.Lerp(pauseMenu.transform.localPosition,new Vector3(pauseMenu.transform.localPosition.x,Screen.height*0.2f, pauseMenu.transform.localPosition.z),Time.smoothDeltaTime*5f);
		}
	}
	
	void HidePauseMenu()
	{
		// Eases the panel toward y -100 and stops moving it once it is below -80.
		if(pauseMenu.transform.localPosition.y > -80)
		{
			pauseMenu.transform.localPosition = Vector3.Lerp(pauseMenu.transform.localPosition,Vector3.up *-100,Time.smoothDeltaTime*5f);
		} 
	}
	
	void TriggerShowPauseMenu()
	{
		pauseMenu.Stop();
		pauseMenu.Play("1");
		showPauseMenu = true;
		hidePauseMenu = false;
	}
	
	IEnumerator TriggerHidePauseMenu()
	{
		pauseMenu.Stop();
		pauseMenu.Play("2");
		// The panel starts sliding away 0.2 seconds after the closing clip "2" begins.
		yield return new WaitForSeconds(0.2f);
		showPauseMenu = false;
		hidePauseMenu = true;
	}	
	
	void OnApplicationFocus(bool focus)
	{
		// Only pauses a running game, so losing focus never resumes a paused one.
		if(focus == false && PressCounter % 2 == 0)
		{
			PausePressed();
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		if(pause == true && PressCounter % 2 == 0)
		{
			PausePressed();
		}
	}
	
	void OnApplicationQuit()
	{
		// Stats are written on quit only while a level is still in progress.
		if(!GameMind.LevelEnded)
			GameStats.WriteToPrefs();
	}
	
	void PausePressed()
	{
		if(GameMind.LevelEnded)
			return;
		
		//Pause the game
		if((PressCounter)%2 == 0)
		{
			// Pausing also stops this component's coroutines, which cancels any hide or
			// GameMind.UnPauseGame still running from the last resume.
			TriggerShowPauseMenu();
			GameMind.PauseTheGame();
			
			//Change sprite Of pause
			PauseButton.spriteId = playSpriteID;
			
			
			
			//Stop the coroutine if still playing
			StopAllCoroutines();
		}
		//Continue game
		else	
		{
			StartCoroutine(TriggerHidePauseMenu());
			StartCoroutine(GameMind.UnPauseGame());
			//Change sprite Of pause
			PauseButton.spriteId = pauseSpriteID;
		}
		
		// The counter advances on every accepted press, so the next call takes the other branch.
		PressCounter++;
		
	}
	
	void Replay()
	{
		GameStats.WriteToPrefs();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void ShowOptions()
	{
		//Hide Bg
		triggerHidePauseMenu = true;
		// Asks the panel to hide and marks options as open, so Escape stops toggling pause until
		// OptionsMenu.HideOptionsIngame clears the flag.
		GUI_ingameoPtionsBG.show = true;
		//Add options Menu 
		Instantiate(optionsMenu,Vector3.zero + Vector3.forward*10, Quaternion.identity);
		//Hide pause Button
		Hide_PauseButton.Active = false;
		InGameOptions = true;
		HideUpBar.Active = false;
	}
	
	void GoToLevelsMenu()
	{
		GameStats.WriteToPrefs();
		// Saves stats, resets CameraMovement.MenuToLoad, and loads scene 1 with the loading object
		// shown.
		CameraMovement.MenuToLoad = CameraMovement.Menu.nullMenu;
		Instantiate(loading);
		Application.LoadLevelAsync(1);
	}
	
	
}
