/*
 * Slides an about panel down under the GUI camera and fades its sprites and text in, then fades
 * them out once StartHide arrives. Both the back button and the Escape key send "setBack" to the
 * object named "OpitionsMenu(Clone)".
 */
using UnityEngine;

public class AboutMenu : MonoBehaviour {


	tk2dCameraAnchor anchor;

	public tk2dButton btn_back;
	public tk2dSprite[] all;
	public tk2dTextMesh[] alltext;

	Color trans = new Color(1, 0, 0, 0);
	Color fullColor;

	bool hide = false;

	// Use this for initialization
	void Start () 
	{
		btn_back.targetObject = GameObject.Find("OpitionsMenu(Clone)");
		btn_back.messageName = "setBack";

		Camera cam2d= GameObject.FindGameObjectWithTag("GUICam").camera;
		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;
		anchor.offset.y = 500;

		transform.parent = cam2d.transform;

		all = gameObject.GetComponentsInChildren<tk2dSprite>();
		alltext = gameObject.GetComponentsInChildren<tk2dTextMesh>();
		
		// The first child sprite's starting color becomes the fade-in target, so at least one
		// tk2dSprite child is required.
		fullColor = all[0].color;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame closes a fixed fraction of the remaining gap: at 60 fps the factor is about
		// 0.083, so an offset of 500 drops to about 458 on the first frame.
		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5);
		

		if (hide)
			Hide();
		
		else
			Show();
	}

	void Show()
	{
		foreach (tk2dSprite sprite in all) 
		{
			sprite.color = Color.Lerp(sprite.color, fullColor, Time.smoothDeltaTime * 5);
		}
		
		btn_back.gameObject.GetComponent<tk2dSprite>().color = Color.white;
		
		foreach (tk2dTextMesh text in alltext) 
		{
			text.color = Color.Lerp(text.color, Color.white, Time.smoothDeltaTime * 5);
			// Commit rebuilds the text mesh so the new color shows.
			text.Commit();
		}
	}

	void Hide()
	{
		foreach (tk2dSprite sprite in all) 
		{
			sprite.color = Color.Lerp(sprite.color, trans, Time.smoothDeltaTime * 6);
		}

		foreach (tk2dTextMesh text in alltext) 
		{
			text.color = Color.Lerp(text.color, trans, Time.smoothDeltaTime * 5);
			text.Commit();
		}
	}

	void StartHide()
	{
		hide = true;
		// The fade-out keeps running for the 0.7 seconds before the object is destroyed.
		Destroy(gameObject, 0.7f);
	}

	void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject.Find("OpitionsMenu(Clone)").SendMessage("setBack");				
		}
	}
}
