/*
 * Tilt-sensitivity screen: the anchor's offset eases to zero so the menu slides in under the GUI
 * camera, a pointer ray on the bar moves the ball, and the ball's local x sets
 * Options.Sensitivity, which also tilts Ring as a preview. Start loads the options and places the
 * ball; StartHide saves them, fades the child sprites and destroys the menu 0.7 s later. Escape
 * and the back button both send setBack to the options menu.
 */
using UnityEngine;

public class ControlsMenu : MonoBehaviour
{
	Ray ray;
	RaycastHit hitInfo;

	public Transform Ring;
	public Transform ball;
	
	public tk2dButton back;

	float sens;

	Color trans = new Color(0,0,0,0);
	Color fullColor = Color.white;
	
	bool hide = false;
	
	Camera cam2d;
	tk2dSprite[] all;
	
	tk2dCameraAnchor anchor;
	
	// Use this for initialization
	void Start()
	{
		Options.ReadOptions();
	
		back.targetObject = GameObject.Find("OpitionsMenu(Clone)");
		back.messageName = "setBack";				

		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;
		
		transform.parent = cam2d.transform;
		
		all = gameObject.GetComponentsInChildren<tk2dSprite>();
		
		// 117 local units per unit of sensitivity: a sensitivity of 0.5 puts the ball at x 58.5.
		ball.transform.localPosition = new Vector3((Options.Sensitivity * 117f ) , -0.75f , 0);
	}
	
	// Update is called once per frame
	void Update()
	{
		//Slide On
		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5);
		
		
		ray = cam2d.ScreenPointToRay(Input.mousePosition);
		// Input is read only once the slide-in has brought the offset's y under 10.
		if(anchor.offset.y < 10)
		{


			if(Physics.Raycast(ray , out hitInfo))
			{

			if(hitInfo.transform.name == "controlesBar")
			{

				ball.position = new Vector3(hitInfo.point.x, ball.position.y, ball.position.z);

			}
			// Reverses Start's placement, so x 58.5 gives back 0.5; it is recomputed on any
			// raycast hit, not only on the bar.
			Options.Sensitivity = ball.localPosition.x /117;
			}
		}
			
		//Rotation of the object
		Ring.Rotate(0,0, Input.acceleration.y * Options.Sensitivity);
		Ring.eulerAngles = new Vector3(0, 0, Mathf.Clamp(Ring.eulerAngles.z, 40f, 150f));
		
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
		
	}
	
	void Hide()
	{
		foreach (tk2dSprite sprite in all) 
		{
			sprite.color = Color.Lerp(sprite.color, trans, Time.smoothDeltaTime * 6);
		}
	}
	
	void StartHide()
	{
		hide = true;
	
		Options.WriteOptions();
	
		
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
