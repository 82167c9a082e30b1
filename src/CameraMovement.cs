/*
 * Switches the menu screens from the GUI camera. Button handlers, reached by message name, set
 * nextMenu and start an overlay fade; Update spawns the matching prefab whenever nextMenu differs
 * from currentMenu. CreateMenu sends StartHide to the old menu object, so every menu prefab needs
 * a tk2dCameraAnchor and a StartHide handler.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement : MonoBehaviour 
{

	public tk2dSprite OverlayBackground;
	
	Menu currentMenu;
	Menu nextMenu;
	Menu prevMenu;

	public GameObject mainMenu;
	public GameObject optionsMenu;
	public GameObject controlsMenu;
	public GameObject soundMenu;
	public GameObject AchievementsMenu;
	public GameObject StoreMenu;
	public GameObject AboutMenu;
	public GameObject Statistics;

	public GameObject Loading;
	
	public enum Menu
	{
		MainMenu, OptionMenu, AchievementsMenu, StoreMenu, ControlsMenu, SoundMenu, AboutMenu, Back, nullMenu, StatisticsMenu
	}

	/// <summary>
	/// Set before this scene loads to open a menu other than the main one; nullMenu means the main
	/// menu.
	/// </summary>
	public static Menu MenuToLoad = Menu.nullMenu;
	
	GameObject currentMenuObj;
	GameObject nextMenuObj;
	/// <summary>
	/// True for the frame a menu was created. It is cleared only by an Update in which nextMenu
	/// already equals currentMenu, and CreateMenu does nothing while it is set.
	/// </summary>
	bool isNextMenuInst;

	/// <summary>
	/// Static copy of the inspector text mesh, which GetAchData clones for its NEW label.
	/// </summary>
	public static tk2dTextMesh TextMesh ;
	public tk2dTextMesh textMesh ;

	void Awake()
	{
		TextMesh = textMesh;

		Options.ReadOptions();

		if (MenuToLoad != Menu.nullMenu) 
		{
			nextMenu = MenuToLoad;
		}
		else
			nextMenu = Menu.MainMenu;


		// Differs from nextMenu, so the first Update builds the starting menu.
		currentMenu = Menu.nullMenu;
		
	}

	void Update () 
	{


		if (nextMenu != currentMenu) 
		{			
			// Back and nullMenu have no case, so asking for them creates nothing.
			switch (nextMenu)
			{
				
				case Menu.MainMenu:
					CreateMenu(mainMenu, Menu.MainMenu);
				
				break;
				
				case Menu.OptionMenu:
				CreateMenu(optionsMenu, Menu.OptionMenu );
				
				break;
				
				case Menu.ControlsMenu:
				CreateMenu(controlsMenu, Menu.ControlsMenu);
					
				break;
				
				case Menu.SoundMenu:
				CreateMenu(soundMenu, Menu.SoundMenu);
				
				break;

				case Menu.AchievementsMenu:
				CreateMenu(AchievementsMenu, Menu.AchievementsMenu);
				
				break;

			case Menu.StoreMenu :
				CreateMenu(StoreMenu, Menu.StoreMenu);
				break ;

			case Menu.AboutMenu :
				CreateMenu(AboutMenu, Menu.AboutMenu);
				break;
			case Menu.StatisticsMenu:
				CreateMenu(Statistics, Menu.StatisticsMenu);
				break;
			}
		} 
		else
			isNextMenuInst = false;
	}
		
	
	void CreateMenu(GameObject newMenuObj, Menu newMenu)
	{
		if (!isNextMenuInst) 
		{
	
			if(currentMenuObj != null)
			{
				currentMenuObj.SendMessage("StartHide");
				OverlayBackground.color = new Color (1, 1, 1, 0);
			}
			
			
			
			// Placed 200 units along the camera's forward axis, with its anchor offset 500 up so
			// it slides in.
			nextMenuObj = Instantiate(newMenuObj, Vector3.zero + transform.forward * 200, Quaternion.identity) as GameObject;
			nextMenuObj.GetComponent<tk2dCameraAnchor>().offset.y = 500;
			
			isNextMenuInst = true;

			//Tracking Variables
			prevMenu = currentMenu;
			currentMenu = nextMenu;
			currentMenuObj = nextMenuObj;
			nextMenuObj = null;
		}
	}


	void setBackToMain()
	{
		nextMenu = Menu.MainMenu;
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setOptionsMenu()
	{
		nextMenu =	Menu.OptionMenu;	
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setPlayMenu()
	{

		Instantiate (Loading);
		// Loads scene index 2 without changing nextMenu; the loading screen shows meanwhile.
		Application.LoadLevelAsync (2);

		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}
	void setStoreMenu()
	{
		nextMenu =	Menu.StoreMenu;		
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setAchievementsMenu()
	{
		nextMenu =	Menu.AchievementsMenu;		
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setMainMenu()
	{
		nextMenu = Menu.OptionMenu;
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setSoundMenu()
	{
		nextMenu = Menu.SoundMenu;
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setControlsMenu()
	{
		nextMenu = Menu.ControlsMenu;
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setAboutMenu()
	{
		nextMenu =	Menu.AboutMenu;
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setStatistics()
	{
		nextMenu =	Menu.StatisticsMenu;
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}

	void setBack()
	{
		nextMenu = prevMenu;	
		// Settings edited in a submenu are saved on leaving it.
		Options.WriteOptions();
		OverlayBackground.color = new Color (0, 0, 0, 0);
		StartCoroutine(ShowOverLay());
	}



	IEnumerator ShowOverLay()
	{
		yield return new WaitForEndOfFrame();

		// One lerp step runs per frame. Starting from alpha 0 with a factor of about 0.083, it
		// takes roughly 53 frames to cross 0.99, and then the color snaps to white.
		OverlayBackground.color = Color.Lerp(OverlayBackground.color, new Color(1, 1, 1, 1), Time.smoothDeltaTime * 5);
		if (OverlayBackground.color.a < 0.99f) 
		{
			StartCoroutine(ShowOverLay());
		}
		else
		{
			OverlayBackground.color = Color.white;
		}
	}
}
