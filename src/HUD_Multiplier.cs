/*
 * Keeps the multiplier label in step with GameStats.itemsMultiplyer each physics step, and when
 * another script sets the static Animatie flag, plays the sound if enabled and spawns the Ani
 * prefab once at the label.
 */
using UnityEngine;

public class HUD_Multiplier : MonoBehaviour
{

	//variables
public tk2dTextMesh comboNum;
public static bool isActive;
 public static bool Animatie;
int baseMultiplier;
public GameObject Ani;
	int number;

	//executed after the scene is loaded
 	void Start ()
	{
	isActive = true;
	Animatie = false;
	}
    
    //executed every frame
	void FixedUpdate()
	{
		
		
			if (Animatie)
			{	
				if (Options.Sound){  audio.Play();} 
				Instantiate(Ani,comboNum.transform.position,Quaternion.identity);
				Animatie = false;
			}
			
			if (comboNum.text != GameStats.itemsMultiplyer.ToString())
				{
				comboNum.text = GameStats.itemsMultiplyer.ToString();
				comboNum.Commit();
				}
	}
}
