/*
 * Options screen that slides down from above and fades its sprites and text in, parented to the
 * GUI camera. Its buttons open sub-menus by spawning a prefab and sending StartHide to the one
 * already open. Each sub-menu calls setBack to return. In scene 1, the back button and Escape go
 * to the main menu through the camera's setBackToMain. In other scenes they close the in-game
 * options and bring back the pause menu. Reset opens a confirmation that can erase all
 * PlayerPrefs.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
	private enum Menu {OptionMenu, ControlsMenu, SoundMenu, AboutMenu,Back,HelpMenu,nullMenu};
	private Menu currentMenu;
	private Menu nextMenu;
	public GameObject controlsMenu;
	public GameObject soundMenu;
	public GameObject AboutMenu;
	public GameObject Help;
	private GameObject currentMenuObj;
	private GameObject nextMenuObj;
	
	public tk2dSprite[] all;
	public tk2dTextMesh[] textall;
	public tk2dButton back;
	
	private tk2dCameraAnchor anchor;
	private Camera cam2d;
	private bool hide= false;		
	public GameObject messageSure;
	private GameObject newMessage = null;
	
	private Color trans = new Color(0,0,0,0);
	private Color fullColor = Color.white;
	private void Awake()
	{
		// Replaces any inspector values with every child sprite and text mesh; Show, Hide and the
		// Escape check in LateUpdate all read these arrays.
		all = gameObject.GetComponentsInChildren<tk2dSprite>();
		textall = gameObject.GetComponentsInChildren<tk2dTextMesh>();
		nextMenu = Menu.nullMenu;
		currentMenu = Menu.OptionMenu;
		
		
	}
	// Use this for initialization
	void Start () 
	{
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		
		//Get the anchor and all 
	
		
		anchor =  this.gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera =  cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;
			
		
	
		
		transform.parent = cam2d.transform;	
		
		
		// Scene 1 is the scene that LoadGame and PauseMenu.GoToLevelsMenu load, so the back target
		// depends on where the menu was opened.
		if(Application.loadedLevel == 1)
		{
			back.targetObject =cam2d.gameObject;
			back.messageName = "setBackToMain";
		}
		else
		{
			back.targetObject = this.gameObject;
			back.messageName = "HideOptionsIngame";
		}
		
		//Top AREA
		anchor.offset.y = 500f;
		
	}
	
	/// <summary>
	/// Sent by the back button outside scene 1. It restores the pause button, top bar and pause
	/// panel, and clears PauseMenu.InGameOptions so Escape pauses again. The menu is destroyed once
	/// the 0.7-second fade ends.
	/// </summary>
	private void HideOptionsIngame()
	{
		GUI_ingameoPtionsBG.show = false;
		
		hide = true;
		Hide_PauseButton.Active = true;
		HideUpBar.Active = true;
		PauseMenu.triggerShowPauseMenu = true;
		PauseMenu.InGameOptions = false;
		Destroy(this.gameObject,0.7f);
	}
	// Update is called once per frame
	void Update () 
	{
		//Animate the appearence
		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime*5f);
		
		// While hide is set, Hide pins the anchor back at 500 after the easing step, so the menu
		// stays off-screen above while it fades.
		if(hide)
		{
			Hide();
		}
		else
		{
			Show();
		}
	}
	
	/// <summary>
	/// Opens a sub-menu: this menu fades out, any open sub-menu gets StartHide, and the new one is
	/// spawned 200 units along forward with its anchor 500 above, so it slides in.
	/// </summary>
	void CreateMenu(GameObject newMenuObj,Menu newMenu)
	{
		hide = true;
		
		//Hide current menu
		if (currentMenuObj != null)
		{
			currentMenuObj.SendMessage("StartHide");
		}
		
		//Add to the scene a menu
		nextMenuObj = Instantiate(newMenuObj,Vector3.zero + transform.forward*200,Quaternion.identity) as GameObject;
		
		//Move nex menu to the top
		nextMenuObj.GetComponent<tk2dCameraAnchor>().offset.y = 500f;
		
		currentMenu = nextMenu;
		currentMenuObj = nextMenuObj;
		nextMenuObj = null;
	}
	
	
    /// <summary>
    /// On StartHide, moves this menu to z 325 and destroys it 0.7 seconds later.
    /// </summary>
    void StartHide()
	{
		transform.position = new Vector3(0.0f,0.0f,325f);
		Destroy(gameObject,0.7f);	
	}
	void Show()
	{
		
		foreach(tk2dSprite sprite in all)
		{
			sprite.color = Color.Lerp(sprite.color,fullColor,Time.smoothDeltaTime *5f);	
		}
		
		foreach(tk2dTextMesh sprite in textall)
		{
			// Text meshes need Commit for the new color to appear.
			sprite.color = Color.Lerp(sprite.color,fullColor,Time.smoothDeltaTime*5f);	
			
			sprite.Commit();
		}
	}
	
	void Hide()
	{
		anchor.offset.y = 500f;
		foreach(tk2dSprite sprite in all)
		{
			sprite.color = Color.Lerp(sprite.color,trans,Time.smoothDeltaTime *6f);	
		}
		
		foreach(tk2dTextMesh sprite in textall)
		{
			sprite.color = Color.Lerp(sprite.color,trans,Time.smoothDeltaTime*5f);
			
			sprite.Commit();
		}
		
	}
	
	void setSoundMenu()
	{
		CreateMenu(soundMenu,Menu.SoundMenu);
	}
	
	
	void setControlsMenu()
	{
		CreateMenu(controlsMenu,Menu.ControlsMenu);
	}
	void setAboutMenu()
	{
		CreateMenu(AboutMenu,Menu.AboutMenu);
	}
	void setHelpMenu()
	{
		CreateMenu(Help,Menu.HelpMenu);
	}
	
	/// <summary>
	/// Closes the open sub-menu and fades this menu back in; it expects a sub-menu to have been
	/// opened through CreateMenu first.
	/// </summary>
	void setBack()
	{
		currentMenuObj.SendMessage("StartHide");
		hide = false;
	}
	
		void Reset()
	{
		// The confirmation is placed 1.7 units toward -z from this menu; confirming calls
		// ResetAllStats on this object.
		newMessage = (GameObject)Instantiate(messageSure,transform.position -Vector3.forward*1.7f,Quaternion.identity);
		newMessage.GetComponent<MessageSure>().setReciver(gameObject,"ResetAllStats");
		newMessage.GetComponent<MessageSure>().setDenid(gameObject,string.Empty);
	}
	
	void ResetAllStats()
	{
		// Erases every PlayerPrefs key, including the store levels and the values StatisticsMenu
		// reads.
		PlayerPrefs.DeleteAll();
		print("CLEARED");
	}
	
	void LateUpdate()
	{
		
		// Escape is ignored while a confirmation is open and until the first sprite is at least
		// 90% opaque, so it only acts on a fully shown menu.
		if(newMessage == null)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				if(all[0].color.a >= 0.9)
				{
					back.targetObject.SendMessage(back.messageName);
				}
			}
		}
	}
}
