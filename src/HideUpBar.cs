/*
 * Slides the top bar through its anchor's y offset each physics step. It moves toward 0 while the
 * static Active flag is true and toward 200 otherwise, and returns five times faster than it
 * hides.
 */
using UnityEngine;

public class HideUpBar : MonoBehaviour
{
tk2dCameraAnchor anchor;
public static bool Active;

	// Use this for initialization
	void Start ()
	{
	anchor = gameObject.GetComponent<tk2dCameraAnchor>();	
	Active = true;
	}
	
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (Active)
			Show();
		else
			Hide();
		
	}
	
	void Show()
	{
		if (this.anchor.offset.y !=0)
					this.anchor.offset.y = Mathf.Lerp(anchor.offset.y , 0 ,Time.smoothDeltaTime*5);
	}
	
	void Hide()
	{
			if (this.anchor.offset.y <	200)
					this.anchor.offset.y = Mathf.Lerp(anchor.offset.y , 200 ,Time.smoothDeltaTime);
	}
}
