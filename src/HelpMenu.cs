/*
 * Runs a paged help screen on the GUI camera and pauses the game on start. Index values -3 to -1
 * are control pages, each with its own animation clip, and values from 0 upward show TipsTexts
 * entries. Next and Back move the index and wrap it. DisableAllButCurrent shows only the current
 * page and starts a typewriter reveal of its text. Start wires either the back button or the X
 * button depending on the loaded scene.
 */
using UnityEngine;
using System.Collections;

public class HelpMenu : MonoBehaviour
{

public	tk2dAnimatedSprite controlsAnimation;

	public tk2dTextMesh rotate;
	public tk2dTextMesh slow;
	public tk2dTextMesh speed;
	
	public tk2dTextMesh [] TipsTexts;
	
public	GameObject quitDialog;

			public tk2dButton btn_back;
			public tk2dButton btn_X;
	
private	bool exiting;
tk2dCameraAnchor anchor;	
Camera cam2d;
int index;
int lastIndex;

	// Use this for initialization
	void Start ()
	{
		quitDialog.SetActiveRecursively(false);
		btn_back.gameObject.active = false;
		btn_X.gameObject.active = false;	
			
		// Scene 1 and in-game options get the back button, scene 2 gets the X button, and other
		// scenes get neither.
		if (Application.loadedLevel == 1 || PauseMenu.InGameOptions)
				InitInMenu();
			else
				if (Application.loadedLevel == 2)
				InitInGame();
		
		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera> ();	
		anchor.mainCamera = cam2d;
		transform.parent = cam2d.transform;
			
		index = -3;
		
		DisableAllButCurrent();
		Hide_PauseButton.Active = false;
		
		GameMind.PauseTheGame();
	
	}

	
/// <summary>
/// Reveals one character every 0.01 seconds, then restarts itself, and keeps doing so even after
/// the text is complete.
/// </summary>
IEnumerator DisplayText (tk2dTextMesh txt)
{
	yield return new WaitForSeconds(0.01f); 
	
	if (txt.maxChars < txt.text.Length)
		{	txt.maxChars ++;
			txt.Commit() ;
		}
		
		StartCoroutine(DisplayText(txt));
}

	void Next()
	{
		if (exiting) return; 
		
		// RuleIndex wraps the already-changed index: moving past the last tip returns to -3, and
		// moving below -3 jumps to the last tip.
		RuleIndex(index ++);
		
		if (controlsAnimation.isPlaying() )
			controlsAnimation.Stop();
		
		DisableAllButCurrent();
	
	}
	
	void Back()
	{
		if (exiting) return; 
			RuleIndex(index --);
			
			if (controlsAnimation.isPlaying() )
				controlsAnimation.Stop();
			
		DisableAllButCurrent();
	}
	
	void Update()
	{
			anchor.offset	=	Vector2.Lerp(anchor.offset,Vector2.zero,Time.smoothDeltaTime*5);
	}
	
	void StartHide()
	{
		Destroy(gameObject,0.1f);
	}
	


	void DisableAllButCurrent()
	{
		
	// Each control page picks its animation clip by index and resets its text to 0 visible
	// characters before the reveal.
	if (index < 0)
	{
			controlsAnimation.gameObject.active = true;
		switch(index)
		{
		case -3:
			slow.gameObject.active = false;
			rotate.gameObject.active = true;
			speed.gameObject.active = false;
			
			rotate.maxChars = 0;
			rotate.Commit();
			
			controlsAnimation.Play(0);
			
			StartCoroutine(DisplayText(rotate));
			break;
			
		case -2:
			slow.gameObject.active = true;
			rotate.gameObject.active = false;
			speed.gameObject.active = false;
			
			slow.maxChars = 0;
			slow.Commit();
			
				controlsAnimation.Play(1);
				
			StartCoroutine(DisplayText(slow));
			break;
		
		case -1:
			
			slow.gameObject.active = false;
			rotate.gameObject.active = false;
			speed.gameObject.active = true;
			
			speed.maxChars = 0;
			speed.Commit();
			
				controlsAnimation.Play(2);
				
			StartCoroutine(DisplayText(speed));
			break;
		}
	}
		
		// Only a non-negative index can match a tip. For control pages every tip is hidden, and so
		// is every tip for an index past the array, such as AsktoClose's 55.
		for (int i = 0; i < TipsTexts.Length; i++)
		{
				if (i == index)
				{
					controlsAnimation.gameObject.SetActiveRecursively(false);
						TipsTexts[i].gameObject.SetActiveRecursively(true);
						
						TipsTexts[i].maxChars = 0;
						TipsTexts[i].Commit();
						StartCoroutine(DisplayText(TipsTexts[i]));
				}
				else
					TipsTexts[i].gameObject.SetActiveRecursively(false);
		

		}
	}
	

	
	void RuleIndex(int nid)
	{
		if (index < -3)
			index = TipsTexts.Length -1;
			
		if (index > TipsTexts.Length - 1 )
			index = -3;
	}
	
	
	void AsktoClose()
	{
		exiting = true;
		// An index past every page makes DisableAllButCurrent hide all tips, and exiting blocks
		// Next and Back from changing the index.
		index = 55;
		
		
		DisableAllButCurrent();
		
		controlsAnimation.gameObject.SetActiveRecursively(false);
		quitDialog.SetActiveRecursively(true);
	}
	
	void Close()
	{
		GameMind.PauseGame = false;
		Hide_PauseButton.Active = true;
		HideUpBar.Active = true;
		
		Destroy(gameObject,0.01f);
	}
	
	void NeverShow()
	{
		// Hints closes whenever the ShowHint key exists, so storing 0 here also stops the hints.
		PlayerPrefs.SetInt("ShowHint",0);
		Close();
	}
	void InitInGame()
	{
		btn_X.gameObject.active = true;
		
	}
	
	void InitInMenu()
	{
		btn_back.gameObject.active = true;
		// The back button sends setBack to the options menu object found by name.
		btn_back.targetObject = GameObject.Find("OpitionsMenu(Clone)");
		btn_back.messageName = "setBack";

	}

}
