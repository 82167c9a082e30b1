using UnityEngine;

public class HUD_LastChanceText : MonoBehaviour
{

	//variables
	tk2dCameraAnchor anchor;	
	Camera cam2d;
	tk2dAnimatedSprite ani;
	Color transColor;
	bool hide = false;

	// Use this for initialization
	void Start ()
	{

	cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera> ();	
		anchor.mainCamera = cam2d;
		transform.parent = cam2d.transform;

		//get the tk2dAnimatedSprite
		ani = GetComponent<tk2dAnimatedSprite>();
		
		//add function to the event called when the animation is completed
		ani.animationCompleteDelegate = HitCompleteDelegate;

		//define the start color and end fade color
		transColor = Color.white;
		transColor.a = 0;

	}
	
	void FixedUpdate()
	{
		//is the animation is over, fade out
		if(hide)
		{
		
		ani.color = Color.Lerp(ani.color, transColor, Time.smoothDeltaTime*5) ;

		if(ani.color.a < 0.05f)
			Destroy(gameObject);	
		}
		
		}
    
	//event thet calls the function to hide the hit effect
	void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) {
		hide = true;
	}
}
