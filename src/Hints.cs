/*
 * Plays a tutorial of three control hints. Each Update starts ShowHints, which waits 1.5 seconds,
 * pauses the game, plays the current state's clip if none is playing, and reveals one more
 * character of its text. Next and Back step the index through 0 to 2 and hide the text of the page
 * being left. A stored ShowHint key closes the object, and AskToClose spawns a confirmation whose
 * answers call NeverShow or Close.
 */
using UnityEngine;
using System.Collections;

public class Hints : MonoBehaviour
{
	
	
	tk2dAnimatedSprite anim;
	PlayState playState;
	
	public	GameObject Message;
	
	int index ;
	
	
	enum PlayState
	{
		LeftRight,
		Slow,
		Speed,
		None
	}
	
	public tk2dTextMesh SlowText;
	public tk2dTextMesh SpeedText;
	public tk2dTextMesh TurnLeftRightText;
	
	// Use this for initialization
	void Start ()
	{
			index = 0;	
			playState = PlayState.LeftRight;
		anim = gameObject.GetComponent<tk2dAnimatedSprite>();
		 anim.animationCompleteDelegate = HitCompleteDelegate;
		
		SpeedText.gameObject.active = false;
		SlowText.gameObject.active = false;
		TurnLeftRightText.gameObject.active = false;
		
		SpeedText.maxChars = 0 ;
		SlowText.maxChars = 0 ;
		TurnLeftRightText.maxChars = 0;
	}
	
	
	
		 void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) 
		 {
		
		 }

	
void  DisplayText(tk2dTextMesh txt)
{
	if (txt.maxChars < txt.text.Length)
		{	txt.maxChars ++;
			txt.Commit() ;
		}
		
}

IEnumerator ShowHints()
{
	yield return new WaitForSeconds(1.5f);
	
	GameMind.PauseGame = true;
	
		switch (playState)
		{
		
			case PlayState.LeftRight:	
				if (!anim.isPlaying())
						anim.Play("RotateLeftRight");
						
				if (!	TurnLeftRightText.gameObject.active)
					TurnLeftRightText.gameObject.active = true;
							
				DisplayText(TurnLeftRightText);					
						
				break;
				
			case PlayState.Slow:
				if (!anim.isPlaying())
						anim.Play("Slow");
				
				if (!	SlowText.gameObject.active)
					SlowText.gameObject.active = true;
							
				DisplayText(SlowText);		
				break;
				
			case PlayState.Speed:	
				if (!anim.isPlaying())
						anim.Play("Speed");
			
				if (!	SpeedText.gameObject.active)
					SpeedText.gameObject.active = true;
							
				DisplayText(SpeedText);
				break;
				
		}
	
}

	// Update is called once per frame
	void Update ()
	{
		
		if (PlayerPrefs.HasKey("ShowHint"))
		{
			Close();
			return;
		}
		
		// A coroutine starts every frame, so after the first 1.5 seconds one character is revealed
		// per frame.
		StartCoroutine(ShowHints());

	}
	
	void Next()
	{
	anim.Stop();
	
		index ++;
		// Wraps forward: from 2, index becomes 3 and then 0.
		index = index % 3;
		
		switch (index)
		{
			// Case 0 hides the Speed text because it is reached by wrapping forward from 2.
			case 0:
					SpeedText.gameObject.active = false;
					playState = PlayState.LeftRight;
					print( playState+ "  "+ index);
			break;
			
			case 1:
					playState = PlayState.Slow;
			TurnLeftRightText.gameObject.active = false;
						print( playState+ "  "+ index);
			break;
			
			case 2:
					playState = PlayState.Speed;
			SlowText.gameObject.active = false;
					print( playState+ "  "+ index);
			break;
		}
	}
	
	void Back()
	{
	anim.Stop();
	
		// Back stops at 0 instead of wrapping, and the modulo leaves 0 and 1 unchanged.
		if (index > 0)	
		{index --;
		index = index % 3;}
			

			
		switch (index)
		{
			case 0:			
									SlowText.gameObject.active = false;

						playState = PlayState.LeftRight;
							print( playState+ "  "+ index);
			break;
			
			case 1:
							playState = PlayState.Slow;
							SpeedText.gameObject.active = false;
								print( playState+ "  "+ index);
			break;
			
			case 2:
					playState = PlayState.Speed;
							SlowText.gameObject.active = false;
								print( playState+ "  "+ index);
			break;
		}
	}
	
	
	void AskToClose()
	{
		// Allows only one confirmation message at a time, found by its clone name.
		if (!GameObject.Find("ShowtutorialMessage(Clone)"))
		{
		GameObject spawnedMessage;
			spawnedMessage = Instantiate(Message, Vector3.forward*130 , Quaternion.identity) as GameObject;
			
			spawnedMessage.GetComponent<MessageSure>().setReciver(gameObject,"NeverShow");
			spawnedMessage.GetComponent<MessageSure>().setDenid(gameObject,"Close");
		}
	}
	
	
		void NeverShow()
	{
		// Update checks only that the key exists, so any stored value stops the hints from the
		// next frame on.
		PlayerPrefs.SetInt("ShowHint",1);
		Close();
	}
	
	
	
	void Close()
	{
		// Deactivating the object stops Update, so no new ShowHints coroutines start.
		gameObject.SetActiveRecursively(false);
		GameMind.PauseGame = false;
	}
}
