/*
 * Anchors an achievement list to the GUI camera, slides it down from an offset of 5040, and shares
 * its font through the static fontData. The back button and Escape both ask the camera to return
 * to the main menu.
 */
using UnityEngine;

public class AchievementMenu : MonoBehaviour 
{
	tk2dCameraAnchor anchor;
	public tk2dButton back;
	public Transform background;
	Camera cam2d;

	public static tk2dFontData fontData;
	public tk2dFontData FontData;

	void Start()
	{
		
		fontData = FontData;

		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;

		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;

		transform.parent = cam2d.transform;

		anchor.offset.y = 5040;
				
		back.targetObject = cam2d.gameObject;

		AchievmentsManager.SetAch();

		
	}
	
	void Update()
	{
		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5);
	}

	void StartHide()
	{
		// Pushed back in depth, then destroyed after 0.7 seconds.
		transform.position = new Vector3(0, 0, 325);		
		Destroy(gameObject, 0.7f);
	}

	void LateUpdate()
	{
	if (Input.GetKeyDown(KeyCode.Escape))
			{
				cam2d.SendMessage("setBackToMain");				
			}
	}
}
