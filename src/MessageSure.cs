/*
 * Yes/no dialog that routes both buttons back to itself. Yes sends the message set by setReciver;
 * No sends the one set by setDenid, but only if setDenid was called. Either answer starts a
 * half-second fade before the object is destroyed. Callers configure it right after Instantiate,
 * before Start parents it to the GUI camera and slides it in from an offset of 500.
 */
using UnityEngine;

public class MessageSure : MonoBehaviour 
{
	
	public tk2dButton yes;
	public tk2dButton no;
	
	bool hide;
	bool clicked;
	
	public tk2dSprite[] all;
	public tk2dTextMesh[] alltext;
	
	Color trans = new Color(0,0,0,0);
	Color fullColor = Color.white;
	
	bool deined = false;
	
	GameObject reciver;
	string functionMame;
	
	GameObject NoReciver;
	string nofunction;
	
	tk2dCameraAnchor anchor;
	
	// Use this for initialization
	void Start()
	{
		hide = false;
		
		yes.targetObject = gameObject;
		yes.messageName = "YesPressed";
		
		no.targetObject = gameObject;
		no.messageName = "NoPressed";
		
		all = gameObject.GetComponentsInChildren<tk2dSprite>();
		alltext = gameObject.GetComponentsInChildren<tk2dTextMesh>();
		
		Camera cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		transform.parent = cam2d.transform;
		
		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;
		anchor.offset.y = 500;
	}
	
	// Update is called once per frame
	void Update()
	{
		//Slide On
		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5);
		
		if (hide)
			Hide();
		
		else
			Show();
	}
	
	void YesPressed()
	{
		// Sent with the default options, so Unity logs an error if the receiver lacks that method.
		// setReciver must have been called first.
		reciver.SendMessage(functionMame);
		StartHide();
	}
	
	void NoPressed()
	{
		// Without setDenid, No only closes the dialog.
		if (deined)
			NoReciver.SendMessage(nofunction, SendMessageOptions.DontRequireReceiver);
		
		StartHide();
	}

	/// <summary>
	/// Only sprites fade in; text keeps its own color until Hide.
	/// </summary>
	void Show()
	{
		foreach (tk2dSprite sprite in all) 
		{
			sprite.color = Color.Lerp(sprite.color, fullColor, Time.smoothDeltaTime * 5);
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
			text.color = Color.Lerp(text.color, trans, Time.smoothDeltaTime * 6);
			text.Commit();
		}
	}
	
	void StartHide()
	{
		hide = true;
		Destroy(gameObject, .5f);
	}
	
	public void setReciver(GameObject go, string strfunc)
	{
		reciver = go;
		functionMame = strfunc;
	}
	
	public void setDenid(GameObject go, string strfunc)
	{
		NoReciver = go;
		nofunction = strfunc;
		
		deined = true;
	}
	
}
