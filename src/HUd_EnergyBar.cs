/*
 * Slides the energy bar sprite toward a position proportional to GameStats.Energy over FullEnergy,
 * and replays its animation once when the static Animate flag is set.
 */
using UnityEngine;

public class HUd_EnergyBar : MonoBehaviour
{

//variables
tk2dAnimatedSprite bar;
float percentage;
float targetXpos;
float full;
public static bool Animate;

	//executed after the scene is loaded
 	void Start ()
	{
		full = 310;
		bar = gameObject.GetComponent<tk2dAnimatedSprite>();                                                    
	}
          
    //executed every frame
	void FixedUpdate()
	{
		percentage = GameStats.Energy / GameStats.FullEnergy;
		// With full at 310, half energy targets x 155; the clamp below then keeps x between 40 and
		// 310 and resets y and z to 0.
		targetXpos = full * percentage;
			
			if (Animate)
			{
				bar.Play();
				Animate = false;
			}
			
		  bar.transform.localPosition = new Vector3(
																Mathf.Lerp(bar.transform.localPosition.x , targetXpos,Time.smoothDeltaTime),
																bar.transform.localPosition.y,
																-25);
																
			bar.transform.localPosition = new Vector3(
																Mathf.Clamp(bar.transform.localPosition.x ,40,full),
																0,
																0);
	}
}
