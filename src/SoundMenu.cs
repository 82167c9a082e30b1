/*
 * Sound sub-menu opened by OptionsMenu, which slides in under the GUI camera. The sound and music
 * check marks are shown or hidden by enabling or disabling their renderers. Each press toggles
 * Options.Sound or Options.Music and saves through Options.WriteOptions. The back button and
 * Escape send setBack to the options menu, which then calls StartHide here to fade this menu out
 * and destroy it.
 */
using UnityEngine;

public class SoundMenu : MonoBehaviour 
{
	
		public tk2dSprite btn_sound;
		public tk2dSprite btn_music;
		public tk2dButton btn_back;
	
		private bool checkedSound;
		private bool checkedMusic;

		private tk2dCameraAnchor anchor;

		private GameObject optMenu;
	
		private tk2dSprite[] all ;
		
		private bool hide = false;					
		private Camera cam2d;
		
		private Color trans = new Color(0,0,0,0);
		private Color fullColor = Color.white;
		void Start () 
		{
			// Found by the clone name of the options prefab, so the back button and Escape only
			// reach a menu with exactly this name.
			optMenu = GameObject.Find("OpitionsMenu(Clone)");
			btn_back.targetObject = optMenu;
			btn_back.messageName = "setBack";
		  if(Options.Sound == false)
		  {
		  	btn_sound.renderer.enabled = false;
		  }
		  
		  if(Options.Music == false)
		  {
		  	btn_music.renderer.enabled = false;
		  }
		  
		 cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		//Get the anchor and all 
		anchor =  this.gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera =  cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;
			
		
		
		transform.parent = cam2d.transform;	
		
		//Top AREA
		anchor.offset.y = 500f;
		
		// Only sprites are faded in this menu; text meshes are not collected.
		all = gameObject.GetComponentsInChildren<tk2dSprite>();
		}
		
		/// <summary>
		/// The anchor eases toward zero each frame, e.g. with smoothDeltaTime 0.02 it covers 10% of
		/// the gap, going from 500 to 450 on the first frame.
		/// </summary>
		void Update () 
		{
			//Animate the appearence
			anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime*5f);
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
		/// Called by the sound button; the check mark's visibility matches the new Options.Sound
		/// value.
		/// </summary>
		void CheckSoundButton()
		{
			if(Options.Sound == true)
			{
				btn_sound.renderer.enabled = false;
				Options.Sound = false;
				Options.WriteOptions();
			}
			else
			{
				btn_sound.renderer.enabled = true;
				Options.Sound = true;
				Options.WriteOptions();
			}
		}
		
		void CheckMusicButton()
		{
			if(Options.Music == true)
			{
				btn_music.renderer.enabled = false;
				
				Options.Music = false;
				Options.WriteOptions();
			}
			else
			{
				btn_music.renderer.enabled = true;
				
				Options.Music = true;
				Options.WriteOptions();
			}
		}
		
		
		void Show()
		{
			foreach(tk2dSprite sprite in all)
			{
				sprite.color = Color.Lerp(sprite.color, fullColor,Time.smoothDeltaTime *5f);	
			}
		}
	
		void Hide()
		{
			foreach(tk2dSprite sprite in all)
			{
				sprite.color = Color.Lerp(sprite.color,trans,Time.smoothDeltaTime *6f);	
			}
		}
		
    /// <summary>
    /// Setting hide starts the fade, and the object is destroyed 0.7 seconds later.
    /// </summary>
    void StartHide()
	{
		hide = true;
		Destroy(gameObject,0.7f);	
	}
	
	void LateUpdate()
	{
		// Escape returns to the options menu in the same way as the back button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			optMenu.SendMessage("setBack");
		}
	}
}
