/*
 * Shows a countdown from 3 on the GUI camera with a pulsing scale, and destroys itself when the
 * time runs out.
 */
using UnityEngine;

public class HUD_UnPauseText : MonoBehaviour
{
	//variables
	tk2dTextMesh text;
	public float timeToStart;
	tk2dCameraAnchor anchor;	
	Camera cam2d;
	
	//executed after the scene is loaded
	void Start()
	{
		text = gameObject.GetComponent<tk2dTextMesh>();
		
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera> ();	
		anchor.mainCamera = cam2d;
		transform.parent = cam2d.transform;
		
		timeToStart = 3;

	}
	
	//executed every frame
	void FixedUpdate()
	{
		timeToStart -= Time.deltaTime;
		// Adding 1 before truncating shows 3, 2, 1: at timeToStart 2.4 the label reads 3, and at
		// 0.2 it reads 1.
		text.text = ((int)(timeToStart+1)).ToString();
		text.Commit();
		transform.localScale = Vector3.one * (Mathf.PingPong(timeToStart, 0.5f) + 1);
		
		if (timeToStart < 0)
		{	timeToStart = GameMind.unPauseTime;
			Destroy(gameObject);
		}
		
	
	}
}
