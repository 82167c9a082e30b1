/*
 * Anchors a loading panel to the GUI camera at depth 273.33 and keeps the player running without
 * focus, so an asynchronous scene load started alongside it continues.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	tk2dCameraAnchor anchor;
	Camera cam2d;

	// Use this for initialization
	void Start()
	{
		Application.runInBackground = true;
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;

		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;

		transform.parent = cam2d.transform;

		transform.position = new Vector3(transform.position.x, transform.position.y, 273.33f);
	}

	// Update is called once per frame
	void Update() 
	{
		
	}

}
