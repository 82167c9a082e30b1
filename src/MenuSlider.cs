/*
 * Scrolls a list by touch drag with momentum, clamping its local height between 0 and maximumUp.
 */
using UnityEngine;

public class MenuSlider : MonoBehaviour {
	
	 public float speed;

	public float maximumUp;
	public bool store;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


	if (Input.touchCount > 0)
			{
			
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
						// The two sign flips cancel, so the list follows the finger: a 10-pixel
						// upward drag at dt 0.016 adds -3.2 to speed and moves the list up 3.2.
						speed += Input.GetTouch(0).deltaPosition.y * Time.smoothDeltaTime * 20 * -1;
				}
				
			}

	if(speed != 0)
	{
			transform.Translate(0, -speed,0, Space.Self);			
			speed = Mathf.Lerp(speed, 0, Time.smoothDeltaTime * 5);
		}

				
	transform.localPosition = new Vector3(transform.localPosition.x,Mathf.Clamp(transform.localPosition.y, 0, maximumUp), transform.localPosition.z);
		
		
	}
}
