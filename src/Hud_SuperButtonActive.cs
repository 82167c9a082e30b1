/*
 * Shows a super-item button only while a stored "SuperItemButton" count exists. Activate turns on
 * the super and magnet effects for 30, sets the shield to 32, spends one charge and hides the
 * button.
 */
using UnityEngine;

public class Hud_SuperButtonActive : MonoBehaviour 
{

	public MagnetEffect magneticEffect;
	public SuperEffect superEffect;
	public SheildEffect shieldEffect;

	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.HasKey("SuperItemButton"))		
			gameObject.active = true;
		
		else		
			gameObject.active = false;
		
	}
	
	void Activate()
	{
		superEffect.enabled = true;
		superEffect.duration = 30;

		shieldEffect.duration = superEffect.duration + 2;
		
		magneticEffect.enabled = true;
		magneticEffect.duration = 30;
		
	
		int x = PlayerPrefs.GetInt("SuperItemButton");
		x--;

		// A count of 1 becomes 0 and the key is deleted, so the next Start keeps the button
		// hidden.
		if(x < 1)
			PlayerPrefs.DeleteKey("SuperItemButton");

		else
			PlayerPrefs.SetInt("SuperItemButton", x);


		gameObject.active = false;
	}
}
